/*
 * Shows a button that gives one extra health point after a reward video is watched. The button is
 * visible only while health is below its maximum and a reward video is loaded. It is re-checked
 * whenever a video finishes loading, whenever health changes, and after a reward is granted.
 */
using UnityEngine;

public class IncreaseHealthy : MonoBehaviour
{
    [SerializeField]
    private GameObject buttonGetHealthy;
    private void Start()
    {
        WatchAds.AddEventOnLoadedVideoBasedReward(ActiveButtonGetHealthy);

        this.gamePlay_Control().AddEventOnChangeHealthy((a) => ActiveButtonGetHealthy());
    }
    public void OnClickButtonGetHealthy()
    {
        WatchAds.WatchRewardVideo(() =>
        {
            this.gamePlay_Control().Healthy++;

            ActiveButtonGetHealthy();
        });
    }
    void ActiveButtonGetHealthy()
    {
        // Both conditions must hold. At full health the button stays hidden even when a video is
        // ready.
        buttonGetHealthy.SetActive(this.gamePlay_Control().Healthy < this.gamePlay_Control().MaxHealthy && WatchAds.IsLoadedVideoReward());
    }
    private void OnDestroy()
    {
        // Unsubscribes from the static video-loaded event, so it does not call back into a
        // destroyed component.
        WatchAds.RemoveEventOnLoadedVideoBasedReward(ActiveButtonGetHealthy);
    }
}
