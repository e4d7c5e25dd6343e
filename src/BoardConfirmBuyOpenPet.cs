/*
 * Fills in the offer to unlock pets early, showing the unlock stage and the store price, and runs
 * the stored callback when Buy is called.
 */
using System;
using UnityEngine;
using TMPro;
using UIButton;
using language;

public class BoardConfirmBuyOpenPet : MonoBehaviour {
    [SerializeField] TextMeshPro cancelText;
    [SerializeField] TextMeshPro priceText;

    [SerializeField] ButtonAvatar bg;

    #region Confirm
    System.Action callBack;

    public void Setup(string id, System.Action callBack) {
        gameObject.SetActive(true);
        // Random.Range with int bounds excludes the upper one, so the background is sprite 0 or 1.
        bg.SetSprite(UnityEngine.Random.Range(0, 2));
        // StaticData.openPet needs mapCurrent above 18, so this shows stage 19.
        cancelText.text = "UNLOCK AT STATGE " + (StaticData.mapRequestOpenPet + 1);
        priceText.text = "UNLOCK NOW " + Purchaser.Instance.GetPriceString(id);

        this.callBack = callBack;
    }

    public void Buy() {
        if(callBack != null) callBack();
    }
    #endregion
}
