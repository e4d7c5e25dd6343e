/*
 * Shows a grid of enemy icons with counts beside a target transform and follows it every frame.
 * `LoadCache` must run first to map enemy indexes to icons. `Setup` reuses pooled items and
 * creates new ones only when a list is longer than any seen before.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShowInfoEnemiesInRoad : MonoBehaviour
{
    [SerializeField] private GameObject all;
    [SerializeField] private GameObject itemSource;
    private Dictionary<int, Sprite> dicIcon = new Dictionary<int, Sprite>();
    private List<GameObject> listPooling = new List<GameObject>();
    private Transform target;
    [SerializeField] private Transform camTrans;

    public void LoadCache()
    {
        EnemyData[] enemyDatas = Resources.LoadAll<EnemyData>("");
        for(int i = 0; i < enemyDatas.Length; i++)
        {
            // `Dictionary.Add` throws on a repeated key, so each enemy index must be unique and
            // `LoadCache` must run only once.
            dicIcon.Add(enemyDatas[i].index, enemyDatas[i].icon);
        }
    }

    public bool active
    {
        set
        {
            gameObject.SetActive(value);
        }
    }

    public void Setup(List<GamePlay_SpawnEnemy.CountEnemy> list, Transform target)
    {
        this.target = target;
        Follow();
        // Everything is hidden first so that entries left from a longer earlier list do not stay
        // visible.
        for (int i = 0; i < listPooling.Count; i++)
        {
            listPooling[i].SetActive(false);
        }
        for (int i = 0; i < list.Count; i++)
        {
            GameObject item = null;
            if (i < listPooling.Count)
            {
                item = listPooling[i];
            }
            else
            {
                item = Instantiate(itemSource);
                listPooling.Add(item);
            }
            item.SetActive(true);
            item.transform.SetParent(all.transform);
            // Lays items out in three columns 0.6 apart, with rows 0.4 apart going down. Item 4
            // lands at (0.6, -0.4), because -4/3 truncates to -1.
            item.transform.localPosition = new Vector3(i % 3 * 0.6f, -i / 3 * 0.4f, 0f);
            item.GetComponent<ShowInfoEnemiesInRoad_Item>().Setup(GetIcon(list[i].enemyIndex), list[i].count);
        }
    }

    private Sprite GetIcon(int enemyIndex)
    {
        // An index that was not loaded throws `KeyNotFoundException`.
        return dicIcon[enemyIndex];
    }

    private void Update()
    {
        Follow();
    }

    private void Follow()
    {
        if (target)
        {
            // The offset puts the panel on the side of the target facing the camera centre. A
            // target right of and above the camera gets (-1.5, -1).
            Vector3 adder = new Vector3(target.transform.position.x > camTrans.transform.position.x ? -1.5f : 1.5f,
                target.transform.position.y > camTrans.transform.position.y ? -1f : 1f, 0f);
            transform.position = target.transform.position + adder;
        }
    }
}
