/*
 * Displays one rune in a bag grid: icon, owned count, optional description, level pips, and flags
 * for new, selected, equipped and active. Setup resets the display to active, not new and
 * unselected. Active tints the parts grey and swaps the background sprite. Equiped shows its
 * marker and greys the item without losing the stored active flag.
 */
using TMPro;
using UnityEngine;
using rune;
using language;
public class RuneItem : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer icon;
    [SerializeField]
    private TextMeshPro countText;
    [SerializeField]
    private TextMeshPro describeText;
    [SerializeField]
    private GameObject[] levelObjs;
    [SerializeField]
    private GameObject newObj;

    [SerializeField]
    private UIButton.ButtonAvatar bg;
    public RuneData runeData { get; set; }
    int count;
    public void Setup(RuneData runeData, int count)
    {
        icon.sprite = runeData.icon;
        this.count = count;
        SetSubCountDisplay(0);
        if (describeText)
        {
            describeText.text = runeData.GetDescribe();
        }
        SetLevelRune(runeData.levelRun);
        this.runeData = runeData;
        this.Active = true;
        SetNew(false);
        Selected(false);
    }
    public void SetNew(bool active)
    {
        if (newObj)
        {
            newObj.SetActive(active);

        }
    }
    public int CountRune
    {
        get
        {
            return count;
        }
    }
    public void SetSubCountDisplay(int count)
    {
        if (count == 0)
        {
            countText.text = "x" + (CountRune);
        }
        else
        {
            // The subtracted amount is clamped to the owned count and tinted, so count 5 with 7
            // gives "x5 - 5". The color is built in 0-255 and divided down to Unity's 0-1 range.
            countText.text = "x" + (CountRune) + (" - " + Mathf.Min(count, CountRune)).ForceColor(new Color(202, 202, 144, 255) / 255f);
        }
    }
    bool active;
    public bool Active
    {
        set
        {
            Color value1 = value ? Color.white : new Color(0.7f, 0.7f, 0.7f, 1f);
            icon.color = value1;
            countText.faceColor = value1;
            if (describeText)
            {
                describeText.faceColor = value1;
            }
            for (int i = 0; i < levelObjs.Length; i++)
            {
                // Reading material returns a per-renderer copy, so tinting one pip leaves other
                // objects sharing that material untouched.
                levelObjs[i].GetComponent<Renderer>().material.color = value1;
            }
            if (bg)
            {
                bg.SetSprite(value ? 0 : 1);
            }
            // Only Equiped reads this flag back, and it needs it to restore the tint when the item
            // is unequipped.
            active = value;

        }
    }
    [SerializeField]
    private GameObject equipedObj;
    bool equiped;
    public bool Equiped
    {
        get { return equiped; }
        set
        {
            equiped = value;
            if (equipedObj)
            {
                equipedObj.SetActive(value);
            }
            // Active's setter overwrites the active flag, so the stored flag is kept and put back
            // afterwards.
            bool storedActive = this.active;
            // Equipped items always look inactive, and unequipped ones return to whatever Active
            // last stored.
            this.Active = storedActive && !value;
            this.active = storedActive;
        }
    }

    [SerializeField]
    private GameObject border;
    public void Selected(bool selected)
    {
        if (border) border.SetActive(selected);
    }

    private void SetLevelRune(int value)
    {
        for (int i = 0; i < levelObjs.Length; i++)
        {
            levelObjs[i].SetActive(i < value);
        }
    }
}
