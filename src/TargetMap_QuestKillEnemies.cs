/*
 * Map button for the kill-enemies quest: the map is open once StaticData.mapCurrent reaches
 * mapParent, and Start shows the index and either the open or the lock object. For example,
 * mapParent 2 with mapCurrent 1 shows it as locked.
 */
using UnityEngine;
using TMPro;

public class TargetMap_QuestKillEnemies : MonoBehaviour
{
    [SerializeField] TextMeshPro mapIndexText;
    [SerializeField] int mapIndex = 1;
    [SerializeField] int mapParent = 1;
    [SerializeField] GameObject openObj;
    [SerializeField] GameObject lockObj;

    public int MapIndex
    {
        get
        {
            return mapIndex;
        }
    }

    public bool open
    {
        get
        {
            return StaticData.mapCurrent >= mapParent;
        }
    }

    private void Start()
    {
        Setup();
    }

    void Setup()
    {
        mapIndexText.text = mapIndex.ToString();
        openObj.SetActive(open);
        lockObj.SetActive(!open);
    }
}
