/*
 * Lists quest rows for the QuestData assets found under a Resources path. questDatas loads the
 * assets once, sorts them by the number in their names and caches them in q. Setup hides every
 * pooled row and shows one row per unclaimed quest, numbered from 1. It records whether any row
 * can be claimed, resizes the background to fit, and gives each row a callback that rebuilds the
 * page and refreshes BoardQuest's notice.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestPage : MonoBehaviour
{
    [SerializeField] string path;
    [SerializeField] Transform listItemObj;
    [SerializeField] GameObject itemQuestSource;
    List<GameObject> listItemQuest = new List<GameObject>();
    [SerializeField] GameObject content;

    QuestData[] q;
    QuestData[] questDatas {
        get {
            if (q == null)
            {
                q = Resources.LoadAll<QuestData>(path);

                List<QuestData> lq = new List<QuestData>(q);

                lq.Sort((QuestData x, QuestData y) =>
                {
                    // Sort by the number left after removing "Quest", so Quest2 comes before
                    // Quest10; int.Parse throws if any other text remains.
                    return int.Parse(x.name.Replace("Quest", "")).CompareTo(int.Parse(y.name.Replace("Quest", "")));
                });

                q = lq.ToArray();
            }

            return q;
        }
    }

    bool hasClaim;
    public bool HasClaim
    {
        get
        {
            return hasClaim;
        }
    }

    [SerializeField] GameObject noticeObj;
    [SerializeField] BoardQuest boardQuest;
    public void Setup()
    {
        QuestData[] questDatas = this.questDatas;
        for (int i = 0; i < listItemQuest.Count; i++)
            listItemQuest[i].SetActive(false);
        hasClaim = false;
        int index = 0;
        for (int i = 0; i < questDatas.Length; i++)
        {
            if (questDatas[i].claim == false)
            {
                index++;
                GameObject itemQuest = StaticFunc.PoolingObj(listItemQuest, itemQuestSource);
                itemQuest.SetActive(true);
                itemQuest.transform.SetParent(listItemObj);
                // Rows stack 2 units apart: row 1 at y 0, row 3 at y -4.
                itemQuest.transform.localPosition = new Vector3(0, (index - 1) * -2);

                ItemQuest itemQuestScript = itemQuest.GetComponent<ItemQuest>();

                itemQuestScript.Setup(index, questDatas[i], delegate()
                {
                    Setup();

                    boardQuest.ShowNotice();
                });

                hasClaim |= itemQuestScript.CanClaim;
            }
        }

        Vector3 sc = content.transform.localScale;
        // Height scale grows with the row count, at least 14: 5 rows give 10/0.64 + 1 = 16.625,
        // while 3 rows give 10.375, which is raised to 14.
        sc.y = (index * 2f) / 0.64f + 1;
        sc.y = Mathf.Max(sc.y, 14);
        content.transform.localScale = sc;

        Vector3 pos = content.transform.localPosition;
        // The background moves down by 0.32 per scale unit: scale 14 puts it at y 0.02, scale
        // 16.625 at y -0.82.
        pos.y = 4.5f - 0.32f * content.transform.localScale.y;
        content.transform.localPosition = pos;

        noticeObj.SetActive(hasClaim);
    }
}
