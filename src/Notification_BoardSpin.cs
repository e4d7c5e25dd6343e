/*
 * Shows the spin board badge when a rewarded video is ready, a saved spin time has been reached,
 * or keys are available. It rechecks at start, when video availability changes and when BoardSpin
 * changes keys.
 */
using System;
using UnityEngine;

public class Notification_BoardSpin : MonoBehaviour
{
    [SerializeField] GameObject noticeObj; 
    private void Start()
    {
        CheckNotice();
        WatchAds.AddEventOnChangeVideoBasedReward(CheckNotice);
    }
    private void OnDestroy()
    {
        WatchAds.RemoveEventOnChangeVideoBasedReward(CheckNotice);
    }
    public void CheckNotice()
    {
        bool active = false;
        active = active || WatchAds.IsLoadedVideoReward();
        // A missing "TimeSpin" key falls back to the current time, which passes the <= test, so
        // the badge shows when no time was saved.
        active = active || (PlayerPrefs.HasKey("TimeSpin") ? JsonParse.FromJson<DateTime>(SavePrefs.GetString("TimeSpin","")) : DateTime.Now) <= DateTime.Now;
        active = active || StaticData.KeySpin > 0;
        noticeObj.SetActive(active);
    }
}
