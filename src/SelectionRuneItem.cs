/*
 * One entry of the board drop-down. It keeps its one-based board number and labels itself with the
 * localized boardRune text plus that number.
 */
using TMPro;
using UnityEngine;

public class SelectionRuneItem : MonoBehaviour
{
    private int boardRuneIndex;
    [SerializeField]
    private TextMeshPro nameText;

    public int BoardRuneIndex
    {
        get
        {
            return boardRuneIndex;
        }
    }

    public void Setup(int boardRuneIndex)
    {
        this.boardRuneIndex = boardRuneIndex;
        nameText.text = language.LanguageManager.GetText("boardRune") + " " + boardRuneIndex.ToString();
    }
}
