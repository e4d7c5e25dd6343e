using System;
using Ads;

/// <summary>
/// Video ads: a rewarded video (its callback grants the reward) and the Unity video of the win and
/// quest boards. Handlers registered here refresh buttons and badges when a video's state changes.
/// </summary>
public static class WatchAds
{
    const string placementReward = "rewardedVideo";
    const string placementUnity = "video";

    static Action onChangeVideoBasedReward;
    static Action onLoadedVideoBasedReward;

    static WatchAds()
    {
        Advertisement.OnReady += OnReady;
        Advertisement.Load(placementReward);
        Advertisement.Load(placementUnity);
    }

    static void OnReady(string placementId)
    {
        if (placementId != placementReward) return;
        if (onChangeVideoBasedReward != null) onChangeVideoBasedReward();
        if (onLoadedVideoBasedReward != null) onLoadedVideoBasedReward();
    }

    public static bool IsLoadedVideoReward()
    {
        return Advertisement.IsReady(placementReward);
    }

    /// <summary>
    /// onRewarded runs only when the video was watched to the end; nothing happens when no video
    /// is ready.
    /// </summary>
    public static void WatchRewardVideo(Action onRewarded)
    {
        if (!IsLoadedVideoReward()) return;
        Advertisement.Show(placementReward, (ShowResult result) =>
        {
            // The video is used up; listeners hide their buttons until the next one loads.
            if (onChangeVideoBasedReward != null) onChangeVideoBasedReward();
            if (result == ShowResult.Finished && onRewarded != null) onRewarded();
        });
    }

    public static bool IsLoadedVideoUnity()
    {
        return Advertisement.IsReady(placementUnity);
    }

    public static void ShowVideoUnity(Action onFinished)
    {
        if (!IsLoadedVideoUnity()) return;
        Advertisement.Show(placementUnity, (ShowResult result) =>
        {
            if (result == ShowResult.Finished && onFinished != null) onFinished();
        });
    }

    public static void AddEventOnChangeVideoBasedReward(Action action)
    {
        onChangeVideoBasedReward += action;
    }

    public static void RemoveEventOnChangeVideoBasedReward(Action action)
    {
        onChangeVideoBasedReward -= action;
    }

    public static void AddEventOnLoadedVideoBasedReward(Action action)
    {
        onLoadedVideoBasedReward += action;
    }

    public static void RemoveEventOnLoadedVideoBasedReward(Action action)
    {
        onLoadedVideoBasedReward -= action;
    }
}
