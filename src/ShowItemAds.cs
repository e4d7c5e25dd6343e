/*
 * When a rewarded video is loaded, the notice markers are shown and the mask is hidden, and when
 * none is loaded it is the other way round.
 */
using UnityEngine;

public class ShowItemAds : MonoBehaviour
{
    [SerializeField] private GameObject mask;
    [SerializeField] private GameObject notice;
    [SerializeField] private GameObject noticeOutSide;

    public void CheckAds()
    {
        mask.SetActive(!WatchAds.IsLoadedVideoReward());
        notice.SetActive(WatchAds.IsLoadedVideoReward());
        noticeOutSide.SetActive(WatchAds.IsLoadedVideoReward());
    }
}
