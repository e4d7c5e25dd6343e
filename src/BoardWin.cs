/*
 * Drives the win board: stars appear one at a time up to countStar, the reward icons and counts
 * come from rewardEndGame, and the gift box animation depends on whether a rewarded video is
 * loaded. The caller sets rewardEndGame, countStar and bonusItem before the star and reward
 * methods run. Watching the video adds the video reward to the saved item count and unlocks the
 * bonus panel. Sharing saves a screenshot as a PNG and passes it to the native share sheet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Spine.Unity;
using reward;
using UIButton;
using language;
using System.IO;
using UnityEngine.UI;

public class BoardWin : MonoBehaviour {
    [SerializeField] GameObject[] stars;
    [SerializeField] GiftBoxAnimation coffer;

    [SerializeField] SpriteRenderer iconItem;
    [SerializeField] SpriteRenderer iconItemVideo;
    [SerializeField] TextMeshPro textCountItem;
    [SerializeField] TextMeshPro textCountItemVideo;

    [SerializeField] TextMeshPro textCountGems;

    [SerializeField] GameObject bonusRewardObj;
    [SerializeField] GameObject lockRewardObj;

    [SerializeField] SpriteRenderer[] starRender;
    [SerializeField] Sprite[] starSpr;

    [SerializeField] SpriteRenderer[] starBGRender;
    [SerializeField] Sprite[] starBGSpr;

    [SerializeField] GameObject mask;

    #region All reward
    public RewardEndGame rewardEndGame { get; set; }
    public int countStar { get; set; }
    public bool bonusItem { get; set; }

    void ShowStar() {
        StartCoroutine(ShowStarControl());
    }

    /// <summary>
    /// Sets the star sprites for the current difficulty before hiding every star, so
    /// ShowStarControl later reveals them with the right look.
    /// </summary>
    void ResetStar() {
        SetupStarWithLevel();
        for(int i = 0; i < stars.Length; i++) {
            stars[i].SetActive(false);
        }
    }

    /// <summary>
    /// Realtime waits keep the reveal running when Time.timeScale is zero: one second, then 0.2
    /// seconds per star. countStar must not exceed stars.Length.
    /// </summary>
    IEnumerator ShowStarControl() {
        yield return new WaitForSecondsRealtime(1.0f);
        for(int i = 0; i < countStar; i++) {
            stars[i].SetActive(true);
            AudioManager.PlaySoundStatic("BoardWin_Star");
            yield return new WaitForSecondsRealtime(0.2f);
        }
    }

    void ShowReward() {
        ItemData itemData = Resources.Load<ItemData>("Item" + rewardEndGame.itemReward.typeItem);
        iconItem.sprite = itemData.icon;
        textCountItem.text = "x" + rewardEndGame.itemReward.countItem;
        // With bonusItem the main item gets effect amount 0 and white text; without it, amount 1
        // and gray text.
        iconItem.material.SetFloat("_EffectAmount", bonusItem ? 0 : 1);
        textCountItem.faceColor = (Color32)(bonusItem ? Color.white : Color.gray);

        // A count of zero hides the main item's icon and text.
        textCountItem.enabled = rewardEndGame.itemReward.countItem > 0;
        iconItem.enabled = rewardEndGame.itemReward.countItem > 0;

        itemData = Resources.Load<ItemData>("Item" + rewardEndGame.itemRewardVideo.typeItem);
        iconItemVideo.sprite = itemData.icon;
        textCountItemVideo.text = "x" + rewardEndGame.itemRewardVideo.countItem;

        textCountGems.text = "x" + rewardEndGame.CountGems;

        // Plays only the open animation, or the open animation followed by the ads idle loop when
        // a video is ready.
        if(!hasAds) {
            coffer.ForceEvent(GiftBoxAnimation.EventGiftBox.noAds);
        }
        else {
            coffer.ForceEvent(GiftBoxAnimation.EventGiftBox.hasAds);
        }
        // The bonus panel starts locked and is unlocked only after the video in GetBonusAds
        // finishes.
        ShowItemBonusAds(false);
        AudioManager.PlaySoundStatic("BoardWin_Bonus");
    }

    bool hasAds {
        get {
            return WatchAds.IsLoadedVideoUnity();
        }
    }

    void ShowItemBonusAds(bool show) {
        bonusRewardObj.SetActive(show);
        lockRewardObj.SetActive(!show);
    }

    public void GetBonusAds() {
        if(hasAds) {
            WatchAds.ShowVideoUnity(() => {
                // Adds the video reward to the saved count, e.g. 3 owned plus 2 stores 5.
                int count = StaticData.GetOwnItem(rewardEndGame.itemRewardVideo.typeItem) + rewardEndGame.itemRewardVideo.countItem;
                StaticData.SetOwnItem(rewardEndGame.itemRewardVideo.typeItem, count);

                coffer.ForceEvent(GiftBoxAnimation.EventGiftBox.adsClose);
                ShowItemBonusAds(true);
            });
        }
    }

    
    /// <summary>
    /// GameSetup.level is 1-based and indexes both sprite arrays; all three star renderers get the
    /// same pair of sprites.
    /// </summary>
    void SetupStarWithLevel() {
        int level = GameSetup.level;

        for(int i = 0; i < 3; i++) {
        starRender[i].sprite = starSpr[level - 1];
            starBGRender[i].sprite = starBGSpr[level - 1];
        }
    }

    #endregion

    #region Event Action;

    public void ShareScreenShot() {
        ScreenShot.TakeScreenShot((image) => {
            mask.SetActive(true);
            var bytes = image.EncodeToPNG();
            // The file name is fixed, so each share overwrites the previous image.
            var path = Application.persistentDataPath + "/PhotoCache.png";
            File.WriteAllBytes(path, bytes);
            
            NativeShare.Share("Share Image", path, null, "WINNER PREVIEW", "image/png", true, "Select sharing app");
            mask.SetActive(false);
        });
    }

    #endregion
}
