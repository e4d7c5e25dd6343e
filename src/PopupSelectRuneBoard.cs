/*
 * Drop-down for choosing which rune board to edit. ShowSelection toggles a pooled list with one
 * item per board, numbered from 1. Picking an item, or calling with an index, hands that index to
 * SettingsRune, relabels the header and closes the list.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class PopupSelectRuneBoard : MonoBehaviour
{
    [SerializeField]
    private SettingsRune settingsRune;
    [SerializeField]
    private TextMeshPro nameBoardRune;
    [SerializeField]
    private GameObject selectionRuneItemSource;
    [SerializeField]
    private Transform listSelectionRuneParent;
    [SerializeField]
    private GameObject content;

    private List<GameObject> listSelectionRune = new List<GameObject>();
    /// <summary>
    /// Whether the list is open; ShowSelection flips it.
    /// </summary>
    private bool show;

    /// <summary>
    /// The index is one-based, matching the numbers given in ShowAllSelection.
    /// </summary>
    public void SelectRuneBoard(int boardRuneIndex)
    {
        settingsRune.SelectBoardRune(boardRuneIndex);
        nameBoardRune.text = language.LanguageManager.GetText("boardRune") + " " + boardRuneIndex.ToString();
        CloseAllSelection();
    }

    public void SelectRuneBoard(SelectionRuneItem selectionRuneItem)
    {
        SelectRuneBoard(selectionRuneItem.BoardRuneIndex);
    }

    public void ShowSelection()
    {
        show = !show;
        if (show)
        {
            ShowAllSelection();
        }
        else
        {
            CloseAllSelection();
        }
    }

    private void ShowAllSelection()
    {
        show = true;
        content.SetActive(true);
        for (int i = 0; i < listSelectionRune.Count; i++)
        {
            listSelectionRune[i].SetActive(false);
        }

        float heightSelect = 1;

        // Items stack downward one unit apart and are numbered i+1.
        int count = StaticData.countBoardRune;
        for (int i = 0; i < count; i++)
        {
            GameObject newSelection = StaticFunc.PoolingObj(listSelectionRune, selectionRuneItemSource);
            newSelection.SetActive(true);
            newSelection.transform.SetParent(listSelectionRuneParent);
            newSelection.transform.localPosition = new Vector3(0, -heightSelect * i, 0);
            newSelection.GetComponent<SelectionRuneItem>().Setup(i + 1);
        }

        Vector3 sizeContent = content.transform.localScale;
        // For 3 boards: 3/0.64+2 = 6.6875, and y = 5-0.32*6.6875 ≈ 2.86, which keeps the top edge
        // at one height.
        sizeContent.y = count * heightSelect / 0.64f + 2;
        content.transform.localScale = sizeContent;
        Vector3 posContent = content.transform.localPosition;
        posContent.y = 5f - 0.32f * content.transform.localScale.y;
        content.transform.localPosition = posContent;
    }

    /// <summary>
    /// Also clears show, so the next ShowSelection opens the list rather than closing it.
    /// </summary>
    public void CloseAllSelection()
    {
        show = false;
        content.SetActive(false);
        for (int i = 0; i < listSelectionRune.Count; i++)
        {
            listSelectionRune[i].SetActive(false);
        }
    }
}
