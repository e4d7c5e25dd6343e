/*
 * Builds the rune upgrade list. All rune assets are loaded and grouped by type, then ShowRunes
 * lays pooled RuneItem objects out in a two-column grid, with up to two entries per rune: one for
 * copies not in use and one, marked equipped, for copies in use. SelectRune keeps one highlighted
 * item and passes it, with the grouped bag, to ShowRuneApply, which Apply then asks to perform the
 * upgrade. RunCache must run first so the bag is filled before any listing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ApplyRune : MonoBehaviour, ITab
{
    [SerializeField]
    private GameObject runeItemSource;
    [SerializeField]
    private Transform listRuneParent;
    [SerializeField]
    private GameObject content;
    [SerializeField]
    private GameObject bg;
    [SerializeField]
    private GameObject noticeNoRune;
    /// <summary>
    /// Pool handed to StaticFunc.PoolingObj; every entry is hidden at the start of ShowRunes.
    /// </summary>
    private List<GameObject> listRune = new List<GameObject>();
    /// <summary>
    /// Rune assets keyed by type. LoadRune only appends, so calling it again adds every asset a
    /// second time.
    /// </summary>
    public Dictionary<rune.RuneType, List<rune.RuneData>> bagRunes = new Dictionary<rune.RuneType, List<rune.RuneData>>();

    private rune.RuneData[] runeDatas;
    [SerializeField]
    private ShowRuneApply showRuneApply;
    /// <summary>
    /// The currently highlighted item, or null; SelectRune unhighlights it before switching.
    /// </summary>
    private RuneItem runeItemSave;

    /// <summary>
    /// Loading must come before OnOpenTab, because the listing reads the bag.
    /// </summary>
    public void RunCache()
    {
        LoadRune();
        OnOpenTab();
    }

    private void LoadRune()
    {
        // An empty path loads every RuneData asset found in any Resources folder.
        runeDatas = Resources.LoadAll<rune.RuneData>("");
        for (int i = 0; i < runeDatas.Length; i++)
        {
            if (!bagRunes.ContainsKey(runeDatas[i].typeRune))
            {
                bagRunes.Add(runeDatas[i].typeRune, new List<rune.RuneData>());
            }
            bagRunes[runeDatas[i].typeRune].Add(runeDatas[i]);
        }
    }



    public void OnOpenTab()
    {
        ShowRunes(rune.RuneType.all);
        SelectRune(null);
    }

    /// <summary>
    /// idNew holds name ids to flag as new; ShowRuneApply passes the id of a freshly upgraded rune
    /// here.
    /// </summary>
    public void ShowRunes(rune.RuneType runeType, params string[] idNew)
    {
        for (int i = 0; i < listRune.Count; i++)
        {
            listRune[i].SetActive(false);
        }

        List<rune.RuneData> runeDatas = new List<rune.RuneData>();

        // A single type must already be a key in the bag, or the lookup throws. For all, the loop
        // casts 0 up to Count-1 to types, so each of those values must be a key.
        if (runeType != rune.RuneType.all)
        {
            runeDatas = bagRunes[runeType];
        }
        else
        {
            for (int i = 0; i < bagRunes.Count; i++)
            {
                runeDatas.AddRange(bagRunes[(rune.RuneType)i]);
            }
        }

        Vector2 widthHeight = new Vector2(6.0f, 2.3f); ;
        int index = 0;
        float extra = 0.0f;
        // Holds the type of the last placed item, so a change of type can start a new row with a
        // gap.
        rune.RuneType typeBefore = rune.RuneType.attack;

        for (int i = 0; i < runeDatas.Count; i++)
        {
            rune.RuneData runeData = runeDatas[i];
            int own = runeData.GetOwnRune();
            int used = runeData.GetAllUsedRune();
            // GetAllUsedRune counts copies in use; the remaining copies form the unequipped entry.
            int ownRune = own - used;
            if (ownRune > 0)
            {
                // On a type change, an odd index is rounded up so the new type starts in the left
                // column, and each change adds 0.2 of vertical gap.
                if (i != 0 && runeData.typeRune != typeBefore)
                {
                    if (index % 2 == 1)
                    {
                        index++;
                    }
                    extra += 0.2f;
                }
                GameObject newRune = StaticFunc.PoolingObj(listRune, runeItemSource);
                newRune.SetActive(true);
                newRune.transform.SetParent(listRuneParent);
                // Columns alternate at x = -3 and 3, and rows step down 2.3. With index 3 and
                // extra 0.2: x = 1*6-3 = 3, y = -2.3*1-0.2 = -2.5.
                newRune.transform.localPosition = new Vector3((index % 2) * widthHeight.x - widthHeight.x / 2, -widthHeight.y * (index / 2) - extra, 0);
                newRune.GetComponent<RuneItem>().Setup(runeData, ownRune);
                newRune.GetComponent<RuneItem>().SetNew(Extension.Contains(idNew, runeData.GetIdNameRune()));
                newRune.GetComponent<RuneItem>().Active = runeData.levelRun < 3;
                newRune.GetComponent<RuneItem>().Equiped = false;
                typeBefore = runeData.typeRune;
                index++;
            }

            // Copies in use get their own entry, flagged equipped, so one rune can show twice.
            if (used > 0)
            {
                if (i != 0 && runeData.typeRune != typeBefore)
                {
                    if (index % 2 == 1)
                    {
                        index++;
                    }
                    extra += 0.2f;
                }
                GameObject newRune = StaticFunc.PoolingObj(listRune, runeItemSource);
                newRune.SetActive(true);
                newRune.transform.SetParent(listRuneParent);
                newRune.transform.localPosition = new Vector3((index % 2) * widthHeight.x - widthHeight.x / 2, -widthHeight.y * (index / 2) - extra, 0);
                newRune.GetComponent<RuneItem>().Setup(runeData, used);
                newRune.GetComponent<RuneItem>().SetNew(Extension.Contains(idNew, runeData.GetIdNameRune()));
                newRune.GetComponent<RuneItem>().Active = runeData.levelRun < 3;
                newRune.GetComponent<RuneItem>().Equiped = true;
                typeBefore = runeData.typeRune;
                index++;
            }
        }
        // index counts the placed items, so zero means there is nothing to show.
        noticeNoRune.SetActive(index == 0);

        Vector3 sizeContent = content.transform.localScale;
        // Height grows with the rows. For example, 4 items with extra 0.2 give
        // (2.3*4/2+1+0.2)/0.64+1 = 10.0625. The background's scale is the floor.
        sizeContent.y = (widthHeight.y * index / 2 + 1 + extra) / 0.64f + 1;
        sizeContent.y = Mathf.Max(sizeContent.y, bg.transform.localScale.y);
        content.transform.localScale = sizeContent;
        Vector3 posContent = content.transform.localPosition;
        // Moving down 0.32 per unit of scale, half the 0.64 divisor, keeps the top of content at
        // one y as it grows.
        posContent.y = 5.629f - 0.32f * content.transform.localScale.y;
        content.transform.localPosition = posContent;
    }

    /// <summary>
    /// Passing null clears the highlight; ShowRuneApply is told in every case.
    /// </summary>
    public void SelectRune(RuneItem runeItem)
    {
        if (runeItemSave)
        {
            runeItemSave.SetSubCountDisplay(0);
            runeItemSave.Selected(false);
        }

        runeItemSave = runeItem;
        if (runeItem)
        {
            runeItemSave.Selected(true);
            bool maxLevel = runeItem.runeData && runeItem.runeData.levelRun == 3;
            bool Equiped = runeItem.Equiped;
            if (!maxLevel && !Equiped)
            {
                // Shows 5 as the count to be spent, matching the five copies ShowRuneApply needs.
                // Level 3 and equipped items skip this.
                runeItem.SetSubCountDisplay(5);
            }
        }
        showRuneApply.SelectRune(runeItem, bagRunes);
    }

    /// <summary>
    /// Nothing happens without a highlighted item; ShowRuneApply checks the rest.
    /// </summary>
    public void Apply()
    {
        if (runeItemSave)
        {
            showRuneApply.ApplyRune();
        }
    }

}
