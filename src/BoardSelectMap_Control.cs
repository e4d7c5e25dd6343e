/*
 * Forwards map selection to the BoardSelectMap_Setup on the same GameObject, fetched once in
 * Awake, and reports the map it last set up.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BoardSelectMap_Control : MonoBehaviour
{
    private BoardSelectMap_Setup boardSelectMap_Setup;
    private void Awake()
    {
        boardSelectMap_Setup = GetComponent<BoardSelectMap_Setup>();
    }

    public void SelectMap(int map)
    {
        boardSelectMap_Setup.Setup(map);
    }

    public int GetMap()
    {
        return boardSelectMap_Setup.map;
    }
}
