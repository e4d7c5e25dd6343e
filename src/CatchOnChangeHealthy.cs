/*
 * Shows an extra-health button when health is below its maximum and a rewarded video is loaded,
 * and plays an effect when health drops. Start subscribes to ad-availability and health-change
 * events, a finished video adds one health point, and OnDestroy removes the ad subscription.
 */
using UnityEngine;

public class CatchOnChangeHealthy : MonoBehaviour
{
    [SerializeField] GameObject buttonGetHealthy;
    [SerializeField] GameObject eff;

    private void Start()
    {
        // Read once, so the effect fires whenever health is below this starting value, not on
        // every decrease.
        int hp = GameSetup.Healthy;
        WatchAds.AddEventOnChangeVideoBasedReward(ActiveButtonGetHealthy);

        //Catch
        this.gamePlay_Control().AddEventOnChangeHealthy((int healthy) =>
        {
            ActiveButtonGetHealthy();
            if (healthy < hp)
            {
                CallEff();
            }
        });
    }

    void CallEff()
    {
        eff.SetActive(true);
    }

    public void OnClickButtonGetHealthy()
    {
        WatchAds.WatchRewardVideo(() =>
        {
            this.gamePlay_Control().Healthy++;
            ActiveButtonGetHealthy();
        });
    }

    private void ActiveButtonGetHealthy()
    {
        buttonGetHealthy.SetActive(this.gamePlay_Control().Healthy < this.gamePlay_Control().MaxHealthy && WatchAds.IsLoadedVideoReward());
    }

    private void OnDestroy()
    {
        WatchAds.RemoveEventOnChangeVideoBasedReward(ActiveButtonGetHealthy);
    }
}
