/*
 * Fills a detail panel from a RuneData: icon, localized name, optional description and level pips,
 * or blanks them all when given no rune. Active greys the icon, description and pips.
 */
using TMPro;
using UnityEngine;
using rune;
using language;
public class DetailRuneItem : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer icon;
    [SerializeField]
    private TextMeshPro nameText;
    [SerializeField]
    private TextMeshPro describeText;
    [SerializeField]
    private GameObject[] levelObjs;
    public void Setup(RuneData runeData)
    {
        // Unity's object truth test is used here, so a null or destroyed asset takes the blank
        // branch, which shows zero pips.
        if (runeData)
        {
            icon.sprite = runeData.icon;
            nameText.text = runeData.GetNameRune();
            if (describeText)
            {
                describeText.text = runeData.GetDescribe();
            }
            SetLevelRune(runeData.levelRun);
        }
        else
        {
            icon.sprite = null;
            nameText.text = "";
            if (describeText)
            {
                describeText.text = "";
            }
            SetLevelRune(0);
        }
    }
    private void SetLevelRune(int value)
    {
        for (int i = 0; i < levelObjs.Length; i++)
        {
            // Shows the first value pips: level 2 with five objects turns on indices 0 and 1 and
            // hides the rest.
            levelObjs[i].SetActive(i < value);
        }
    }
    public bool Active
    {
        set
        {
            Color value1 = value ? Color.white : new Color(0.5f, 0.5f, 0.5f, 1f);
            icon.color = value1;
            describeText.faceColor = value1;
            for (int i = 0; i < levelObjs.Length; i++)
            {
                levelObjs[i].GetComponent<Renderer>().material.color = value1;
            }
        }
    }
}
