/*
 * Button handlers for the map board. One loads the GamePlay scene through LoadingManager; the
 * other opens comments for the current map in normal mode, reading the map from
 * BoardSelectMap_Control.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BoardSelectMap_Handle : MonoBehaviour
{
    private BoardSelectMap_Control boardSelectMap_Control;
    [SerializeField]
    private BoardTacticsRoom boardTacticsRoom;

    private void Awake()
    {
        boardSelectMap_Control = GetComponent<BoardSelectMap_Control>();
    }

    public void PlayGame()
    {
        LoadingManager.LoadScene("GamePlay");
    }

    private int map
    {
        get
        {
            return boardSelectMap_Control.GetMap();
        }
    }

    public void Comment()
    {
        boardTacticsRoom.LoadComment(GameMode.normal, map);
    }
}
