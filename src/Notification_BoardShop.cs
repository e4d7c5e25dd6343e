/*
 * Drives the shop badges and keeps the ad item current. On Start it checks the gem count once and
 * subscribes to gem changes. It also refreshes the ad item now and whenever a rewarded video
 * loads, and unsubscribes from the video event on destroy.
 */
using UnityEngine;

public class Notification_BoardShop : MonoBehaviour
{
    [SerializeField] private GameObject noticeObj;
    [SerializeField] private GameObject noticeItemObj;
    [SerializeField] private ShowItemAds showItemAds;

    private void Start()
    {
        CheckNotice(StaticData.Gems);
        MenuManager.AddEventOnChangeGems(CheckNotice);

        CheckAds();
        WatchAds.AddEventOnLoadedVideoBasedReward(CheckAds);
    }

    private void OnDestroy()
    {
        WatchAds.RemoveEventOnLoadedVideoBasedReward(CheckAds);
    }

    private void CheckAds()
    {
        showItemAds.CheckAds();
    }
    
    
    /// <summary>
    /// Both badges light up if the gems cover the cost of any item type. Each item's data is loaded
    /// from Resources by "Item" plus the enum name, so a type named X loads ItemX.
    /// </summary>
    public void CheckNotice(int gems)
    {
        int countTypeItem = System.Enum.GetValues(typeof(TypeItem)).Length;
        bool active = false;
        for (int i = 0; i < countTypeItem; i++)
        {
            TypeItem type = (TypeItem)i;
            int cost = Resources.Load<ItemData>("Item" + type.ToString()).cost;

            active = active || gems >= cost;
        }

        noticeObj.SetActive(active);
        noticeItemObj.SetActive(active);
    }
}
