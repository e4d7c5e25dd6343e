/*
 * Fills the panel with one pooled item per enemy entry. It hides every existing item first, so
 * items left over from a longer wave stay hidden.
 */
using System.Collections.Generic;
using UnityEngine;
namespace showInfoWave {
    public class InfoWave_SetupInfo : MonoBehaviour
    {
        [SerializeField] private GameObject itemInfoSource;
        [SerializeField] private Transform allItemInfo;
        List<GameObject> listItemInfo = new List<GameObject>();
        public void SetUpInfo(InfoItemEmemyInWave[] infos)
        {
            int count = infos.Length;
            for(int i = 0; i < listItemInfo.Count; i++)
            {
                listItemInfo[i].SetActive(false);
            }
            for (int i = 0; i < count; i++)
            {
                GameObject item = StaticFunc.PoolingObj(listItemInfo, itemInfoSource);
                item.SetActive(true);
                item.transform.SetParent(allItemInfo);
                item.GetComponent<ItemInfoEnemy>().Setup(infos[i].count, infos[i].icon);
                // Lays items out in rows of five. Example: index 7 goes to column 2, row 1, at y
                // -0.7.
                item.transform.localPosition = new Vector3(i % 5, -(i / 5) * 0.7f, 0);

            }
        }
    }
}
