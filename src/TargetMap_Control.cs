/*
 * Controls one map node on the world map. It deactivates nodes beyond the current map, and
 * otherwise sets the current marker, number labels and star flags, then lays out path points.
 * Points come from CreatePoint, indexed by the node's offset from the world's first map. For a
 * newly reached map it plays a closed idle, waits, drops the points one by one, then plays an
 * opening animation. It saves that map as seen, so the sequence plays only once. Clicking a
 * reachable node opens its level selection, and clicking a locked node shows a tip.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class TargetMap_Control : MonoBehaviour
{
    [SerializeField] public int map;
    [SerializeField] private World world;

    [SerializeField] [Header("Object:")] private GameObject currentObj;
    [SerializeField] private GameObject hidenObj;
    [SerializeField] private StarLevel[] flagTarget;
    [SerializeField] private TextMeshPro[] textCountMap;

    [SerializeField] private CreatePoint createPoint;
    [SerializeField] private GameObject pointObjSource;
    [SerializeField] private Animator anim;
    [SerializeField] private TipsChooseMap tipsChooseMap;
    [SerializeField] private Menu_BoardManager menu_BoardManager;

    private List<GameObject> listPoint = new List<GameObject>();

    /// <summary>
    /// The world's first map has no point list. Map M uses entry M - MapStart - 1, so with MapStart
    /// 1, map 3 uses entry 1. A missing or out-of-range list gives null.
    /// </summary>
    private List<GameObject> listPointObj
    {
        get
        {
            if (map - world.MapStart == 0) return null;
            if (createPoint.AllListPointObj != null && map - world.MapStart - 1 < createPoint.AllListPointObj.Length)
                return createPoint.AllListPointObj[map - world.MapStart - 1];

            return null;
        }
    }

    private void Start()
    {
        // Maps not yet reached are deactivated entirely.
        if (map > mapCurrent)
        {
            gameObject.SetActive(false);

            return;
        }

        Setup();

        StartCoroutine(Action());
    }

    private int mapCurrent => StaticData.mapCurrent;

    private void Setup()
    {
        currentObj.SetActive(map == mapCurrent);
        hidenObj.SetActive(map > mapCurrent);

        for (int i = 0; i < textCountMap.Length; i++) textCountMap[i].text = map.ToString();

        for (int i = 0; i < flagTarget.Length; i++) flagTarget[i].Setup(map);
    }


    private IEnumerator Action()
    {
        yield return new WaitForEndOfFrame();

        int oldMap = SavePrefs.GetInt("OldMapCurrent");

        if (listPointObj != null)
        {
            if (map < mapCurrent ||
                oldMap == map) //Nếu Map đã ở quá khứ rồi hoặc cũ==mới thì mở bình thường của map
                for (int i = 0; i < listPointObj.Count; i++)
                {
                    GameObject pointObj = StaticFunc.PoolingObj(listPoint, pointObjSource);
                    pointObj.SetActive(true);
                    // Each point sits 0.001 in front of its marker on the negative z axis and
                    // becomes a child of this node.
                    pointObj.transform.position = listPointObj[i].transform.position + new Vector3(0, 0, -0.001f);
                    pointObj.transform.SetParent(transform);
                }
        }

        // A current map that has not been seen yet plays the unlock sequence. Saving OldMapCurrent
        // first means later visits take the branch above, because oldMap equals map.
        if (map == mapCurrent && oldMap < mapCurrent)
        {
            SavePrefs.SetInt("OldMapCurrent", mapCurrent);

            anim.Play("IdleClose");
            // The collider stays off during the 3 s wait and the point reveal, so the node cannot
            // be chosen until it opens.
            GetComponent<Collider2D>().enabled = false;

            yield return new WaitForSeconds(3f);

            //Bung
            if (listPointObj != null)
                for (int i = 0; i < listPointObj.Count; i++)
                {
                    GameObject pointObj = StaticFunc.PoolingObj(listPoint, pointObjSource);
                    pointObj.SetActive(true);
                    pointObj.transform.position = listPointObj[i].transform.position + new Vector3(0, 0, -0.001f);
                    pointObj.transform.SetParent(transform);

                    yield return new WaitForSeconds(0.2f);
                }

            GetComponent<Collider2D>().enabled = true;
            anim.Play("OpenNewMap");

            AudioManager.PlaySoundStatic("OpenNewMap");
        }
    }

    public void OnChoose()
    {
        if (map > mapCurrent)
        {
            // Locked maps show the tip next to this node instead of opening a board.
            tipsChooseMap.Follow(transform);
            return;
        }

        menu_BoardManager.OpenBoardSelectMap(map);
    }
}
