/*
 * Edits the rune slots of the current rune board. Rune assets are grouped by type, and each
 * RuneBox gets the first rune of its type for which ContainsRunesIndex holds its runeIndex.
 * Choosing an empty box lists the unused runes of its type (tab 1); choosing a filled one shows
 * its detail (tab 2, the only tab that enables removal). Picking a listed rune fills the selected
 * box and moves on to the next empty box of that type. After each change, a summary built from all
 * runes in use is refreshed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class SettingsRune : MonoBehaviour, ITab
{
    [SerializeField]
    private GameObject[] allTabRunes;

    private Dictionary<rune.RuneType, List<rune.RuneData>> bagRunes = new Dictionary<rune.RuneType, List<rune.RuneData>>();
    private rune.RuneData[] runeDatas;

    [SerializeField]
    private PopupSelectRuneBoard popupSelectRuneBoard;

    [SerializeField]
    private RuneBox[] runeBoxes;
    private RuneBox runeBoxSelected;

    private List<GameObject> listRune = new List<GameObject>();
    [SerializeField]
    private GameObject runeItemSource;
    [SerializeField]
    private Transform listRuneParent;
    [SerializeField]
    private GameObject content;
    [SerializeField]
    private GameObject notice;
    [SerializeField]
    private DetailRuneItem detailRuneItem;
    [SerializeField]
    private DetailAllRune detailAllRune;
    [SerializeField]
    private ButtonRemoveRune buttonRemoveRune;

    /// <summary>
    /// Loading must come before OnOpenTab, since filling the board reads the bag.
    /// </summary>
    public void RunCache()
    {
        LoadRune();
        OnOpenTab();
    }

    /// <summary>
    /// Goes through the popup, which calls back into SelectBoardRune and also updates the header
    /// label.
    /// </summary>
    public void OnOpenTab()
    {
        popupSelectRuneBoard.SelectRuneBoard(GameSetup.boardRuneIndex);
    }

    private void LoadRune()
    {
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

    private void SetRuneToBoard()
    {
        for (int i = 0; i < runeBoxes.Length; i++)
        {
            // Find runs at once, so the lambda capturing i sees the current slot. A box with no
            // match is set to null, i.e. empty. Each box's type must be a key in the bag.
            runeBoxes[i].runeData = bagRunes[runeBoxes[i].runeType].Find((rune.RuneData x) => { return x.ContainsRunesIndex(runeBoxes[i].runeIndex); });
        }    
    }

    public void UnSelectRuneBox()
    {
        SelectRuneBox(null);
    }

    /// <summary>
    /// A null argument after a selection relists the old box's type. A filled box shows its
    /// details, unless it is already selected, in which case it is deselected instead.
    /// </summary>
    public void SelectRuneBox(RuneBox runeBox)
    {
        if (runeBoxSelected != null)
        {
            if(runeBox == null)
            {
                ShowRunes(runeBoxSelected.runeType);
            }
            runeBoxSelected.Selected(false);
        }

        if (runeBox != null)
        {
            runeBox.Selected(true);
        }

        if (runeBox != null && runeBox.Open)
        {
            if (runeBox.runeData == null)
            {
                ShowRunes(runeBox.runeType);
            }
            else
            {
                if(runeBoxSelected && runeBox == runeBoxSelected)
                {
                    // Returns early so the null selection set by the recursive call is kept,
                    // rather than overwritten with this box.
                    SelectRuneBox(null);
                    return;
                }
                ShowInfoRune(runeBox.runeData);
            }
        }

        runeBoxSelected = runeBox;
    }

    /// <summary>
    /// With no selected box, nothing happens. A filled box is left as it is, but the selection
    /// still advances.
    /// </summary>
    public void AddRune(RuneItem runeItem)
    {
        if (runeBoxSelected == null)
        {
            return;
        }

        if (runeBoxSelected.runeData == null)
        {
            runeBoxSelected.AddRune(runeItem.runeData);
            ShowAllProperties();
        }
        // Uses the item's type, not the box's, to decide where to go next.
        rune.RuneType runeType = runeItem.runeData.typeRune;
        List<RuneBox> runesOfType = new List<RuneBox>(runeBoxes.Where((RuneBox x) => { return x.runeType == runeType; }));
        runesOfType.Sort((RuneBox x, RuneBox y) => { return x.runeIndex.CompareTo(y.runeIndex); });
        RuneBox boxRuneEmpty = null;
        // Slot numbers are tried from 1 to 10 in order, so the lowest empty open slot wins. If
        // none is found, null is passed, which ends the selection and relists the old box's type.
        for (int index = 1; boxRuneEmpty == null && index < 11; index++)
        {
            boxRuneEmpty = runesOfType.Find((RuneBox x) => { return x.runeIndex == index && x.runeData == null && x.Open; });
        }

        SelectRuneBox(boxRuneEmpty);
        AudioManager.PlaySoundStatic("BoardRune_SelectRune");
    }

    /// <summary>
    /// Needs a selected box. Reselecting the now empty box keeps it highlighted and lists its type
    /// again.
    /// </summary>
    public void RemoveRune()
    {
        runeBoxSelected.RemoveRune();
        ShowRunes(runeBoxSelected.runeType);
        SelectRuneBox(runeBoxSelected);
        ShowAllProperties();
    }

    public void ShowRunes(rune.RuneType runeType)
    {
        // Tab 1 is the list; SelectBoardRune overrides it with 0 afterwards.
        tab = 1;

        for (int i = 0; i < listRune.Count; i++)
        {
            listRune[i].SetActive(false);
        }

        int index =  0;
        for (int i = 0; i < bagRunes[runeType].Count; i++)
        {
            rune.RuneData runeData = bagRunes[runeType][i];
            // Only unused copies are listed; runes with none are skipped.
            int ownRune = runeData.GetOwnRune() - runeData.GetUsedRune();
            if (ownRune > 0)
            {
                GameObject newRune = StaticFunc.PoolingObj(listRune, runeItemSource);
                newRune.SetActive(true);
                newRune.transform.SetParent(listRuneParent);
                newRune.transform.localPosition = new Vector3(0, -2.0f * index, 0);
                newRune.GetComponent<RuneItem>().Setup(runeData, ownRune);
                index++;
            }
        }
        notice.SetActive(index==0);

        Vector3 sizeContent = content.transform.localScale;
        // Two units per item with a floor of 14: 5 items give 10/0.64+1 = 16.625, while 3 items
        // give 10.375, raised to 14.
        sizeContent.y = 2f * index / 0.64f + 1;
        sizeContent.y = Mathf.Max(sizeContent.y, 14);
        content.transform.localScale = sizeContent;
        Vector3 posContent = content.transform.localPosition;
        // Moves down 0.32 per unit of scale so the top stays at one y.
        posContent.y = 3f - 0.32f * content.transform.localScale.y;
        content.transform.localPosition = posContent;
    }

    public void ShowInfoRune(rune.RuneData runeData)
    {
        tab = 2;
        detailRuneItem.Setup(runeData);
    }

    /// <summary>
    /// A fresh RuneData is created on each call and given each used rune once per copy, so a rune
    /// used twice is added twice.
    /// </summary>
    public void ShowAllProperties()
    {
        rune.RuneData runes = ScriptableObject.CreateInstance<rune.RuneData>();

        for (int j = 0; j < runeDatas.Length; j++)
        {
            int ii = runeDatas[j].GetUsedRune();
            for (int i = 0; i < ii; i++)
            {
                runes.Add(runeDatas[j]);
            }
        }
        detailAllRune.Setup(runes);
    }

    /// <summary>
    /// Removal goes through the data; the board, selection and summary are then rebuilt from it.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < runeDatas.Length; i++)
        {
            if (runeDatas[i].GetUsedRune() > 0)
            {
                runeDatas[i].RemoveRune();
            }
        }
        SetRuneToBoard();
        UnSelectRuneBox();
        ShowAllProperties();
    }

    /// <summary>
    /// The order matters: the deselect may open tab 1, and setting tab = 0 last hides both tabs.
    /// </summary>
    public void SelectBoardRune(int boardRuneIndex)
    {
        GameSetup.boardRuneIndex = boardRuneIndex;
        SetRuneToBoard();
        UnSelectRuneBox();
        ShowAllProperties();
        tab = 0;
    }

    private void ActiveButtonRemove(bool active)
    {
        buttonRemoveRune.active = active;
    }

    /// <summary>
    /// One-based like BoardRune; only tab 2 enables the remove button.
    /// </summary>
    public int tab
    {
        set
        {
            for (int i = 0; i < allTabRunes.Length; i++)
            {
                allTabRunes[i].SetActive(i == value - 1);
            }

            ActiveButtonRemove(value == 2);
        }
    }
}
