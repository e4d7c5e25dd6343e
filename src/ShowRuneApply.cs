/*
 * Shows the five-copy upgrade of the rune chosen in ApplyRune. SelectRune fills up to five boxes
 * with unused copies and previews the next level, enabling Apply only when five are present.
 * ApplyRune pays the gem cost or offers the shop, then ApplyRuneComplete upgrades the data and
 * runs a timed effect that ends by rebuilding the ApplyRune list with the new rune flagged. While
 * that effect runs, selections are ignored unless they clear it.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ShowRuneApply : MonoBehaviour
{
    [SerializeField]
    private DetailRuneItem detailAllRune;
    [SerializeField]
    private RuneBox[] runeBoxes;
    [SerializeField]
    private Collider2D colButtonApply;
    [SerializeField]
    private GameObject mask;
    [SerializeField]
    private TextMeshPro costApplyText;
    [SerializeField]
    private GameObject upgradeObj;
    [SerializeField]
    private GameObject notice;
    [SerializeField]
    private GameObject noticeEquiped;

    private rune.RuneData runeData;
    private bool canApply;
    /// <summary>
    /// Copies spent per upgrade, and the number of boxes that can be filled.
    /// </summary>
    private int countApply = 5;
    private List<GameObject> listEff = new List<GameObject>();
    [SerializeField]
    private BoardConfirm boardConfirm;
    [SerializeField]
    private Menu_BoardManager boardManager;
    [SerializeField]
    private GameObject effSource;
    [SerializeField]
    private ApplyRune applyRune;
    [SerializeField]
    private GameObject effApply;
    /// <summary>
    /// True while ShowEff runs.
    /// </summary>
    private bool isShowing;

    public void SelectRune(RuneItem runeItem, Dictionary<rune.RuneType, List<rune.RuneData>> bagRunes)
    {
        rune.RuneData runeData = runeItem ? runeItem.runeData : null;

        // Equipped copies and level 3 runes only show a notice and leave the boxes unchanged.
        bool Equiped = runeData && runeItem.Equiped;
        noticeEquiped.SetActive(Equiped);
        bool canNotUpgrade = runeData && runeData.levelRun == 3;
        notice.SetActive(!Equiped && canNotUpgrade);
        upgradeObj.SetActive(!canNotUpgrade && !Equiped);

        if (canNotUpgrade || Equiped)
        {
            return;
        }

        // A null selection ends any showing state, so it always clears the boxes.
        if(!runeData)
        {
            isShowing = false;
        }

        if (isShowing)
        {
            return;
        }

        this.runeData = runeData;

        costApplyText.text = "";
        int own = 0;
        if (runeData!=null)
        {
            own = runeData.GetOwnRune() - runeData.GetAllUsedRune();
            costApplyText.text = runeData.costUpgrade.ToString();
        }
        // E.g. 3 unused copies fill boxes 0-2, leave 3-4 empty and keep Apply off; 7 are capped to
        // 5 and turn it on.
        own = Mathf.Min(own, countApply);
        CanApply = own == countApply;
        for (int i = 0; i < runeBoxes.Length; i++)
        {
            if (i < own)
            {
                runeBoxes[i].runeData = runeData;
                runeBoxes[i].CallEff();
            }
            else
            {
                runeBoxes[i].runeData = null;
            }
            runeBoxes[i].Selected(false);
            runeBoxes[i].Selected(i < own);
        }

        if (own != 0)
        {
            int level = runeData.levelRun + 1;
            // The preview is the data with the same id one level higher; Find returns null if
            // there is none.
            rune.RuneData runeHigh = bagRunes[runeData.typeRune].Find((rune.RuneData x) => { return x.GetId() == runeData.GetId() && x.levelRun == level; });
            detailAllRune.Setup(runeHigh);
            detailAllRune.Active = false;
            effApply.SetActive(false);
        }
        else
        {
            detailAllRune.Setup(null);
        }
    }

    public void ApplyRune()
    {
        if (canApply)
        {
            // Gems are checked in StaticData but spent through MenuManager.
            if (runeData.costUpgrade <= StaticData.Gems)
            {
                MenuManager.Gems -= runeData.costUpgrade;
                ApplyRuneComplete();
            }
            else
            {
                // Without enough gems, a confirm box offers to open the shop.
                boardConfirm.Confirm(language.LanguageManager.GetText("gemsRequest"), () =>
                {
                    boardManager.OpenBoardShop();
                }, null
                );
            }
        }
    }

    private bool CanApply
    {
        get
        {
            return canApply;
        }
        set
        {
            // The collider and mask always follow the flag together.
            canApply = value;
            colButtonApply.enabled = canApply;
            mask.SetActive(!canApply);
        }
    }

    public void ApplyRuneComplete()
    {
        runeData.Upgrade(countApply);
        CanApply = false;
        StartCoroutine(ShowEff());
        AudioManager.PlaySoundStatic("BoardRune_ApplySuccess");
    }

    private IEnumerator ShowEff()
    {
        // Kept in a local, because a null selection during the waits sets the field to null.
        rune.RuneData upgradedRune = runeData;
        isShowing = true;
        for (int i = 0; i < runeBoxes.Length; i++)
        {
            runeBoxes[i].runeData = null;
            runeBoxes[i].Selected(false);
            GameObject eff = StaticFunc.PoolingObj(listEff, effSource);
            eff.SetActive(true);
            eff.transform.position = runeBoxes[i].transform.position + new Vector3(0, 0, -0.1f);
        }

        // 0.4 s after the box effects the apply effect shows, and 0.2 s later the preview appears.
        yield return new WaitForSeconds(0.4f);
        effApply.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        detailAllRune.Active = true;
        isShowing = false;
        // Rebuilds the list, marking the upgraded rune's higher-level id as new.
        applyRune.ShowRunes(rune.RuneType.all, upgradedRune.GetIdRuneLevelHigh());
    }
}
