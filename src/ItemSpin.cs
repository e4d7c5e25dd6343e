/*
 * One slice of the lucky spin wheel. It holds its prize type, amount, icon and selection weight,
 * shows its count label, toggles a highlight and credits its prize to saved data. Its angle,
 * derived from the slice's z rotation, is what BoardSpin uses both as the stop target and as its
 * lookup key. ExecuteInEditMode makes Start also run in the editor, so the count label updates
 * while editing.
 */
using TMPro;
using UnityEngine;

[ExecuteInEditMode]
public class ItemSpin : MonoBehaviour
{
    /// <summary>
    /// This is the weight for BoardSpin's 0 to 9999 roll. A slice's chance is seed divided by 10000
    /// when all seeds add up to 10000.
    /// </summary>
    [SerializeField] public int seed;
    [SerializeField] private TextMeshPro countText;
    [SerializeField] private int countItem;
    [SerializeField] private GameObject lightObj;
    [SerializeField] private TypeSpinItem typeSpinItem;
    [SerializeField] private Sprite icon;
    [SerializeField] private PopupSpin popupSpin;
    /// <summary>
    /// Claim handles key and keys, and crystal and crystals, identically. Gems, crystals and keys
    /// go to StaticData counters, and the rest go to owned items.
    /// </summary>
    public enum TypeSpinItem
    {
        gems,
        crystals,
        key,
        meteor,
        bomb,
        crystal,
        airBaloon,
        freeze,
        keys
    }
    private void Start()
    {
        HightLight(false);

        countText.text = "+" + countItem.ToString();
    }
    public void HightLight(bool active)
    {
        lightObj.SetActive(active);
    }
    public float angle
    {
        get
        {
            // The slice's z rotation is offset by 105 degrees and wrapped into 0 to 360. A slice
            // at z 0 reports 105, and one at z 300 reports 405 % 360 = 45. Both are 30-degree
            // centres that BoardSpin's rotation lookup can match.
            return (transform.eulerAngles.z + 105f) % 360;
        }
    }
    /// <summary>
    /// Adds the reward to saved data.
    /// </summary>
    public void Claim()
    {
        switch (typeSpinItem)
        {
            case TypeSpinItem.gems:
                StaticData.Gems += countItem;
                break;
            case TypeSpinItem.crystal:
                StaticData.Crystals += countItem;
                break;
            case TypeSpinItem.crystals:
                StaticData.Crystals += countItem;
                break;
            case TypeSpinItem.key:
                StaticData.KeySpin += countItem;
                break;
            case TypeSpinItem.keys:
                StaticData.KeySpin += countItem;
                break;
            case TypeSpinItem.meteor:
                {
                    // Owned items are stored as counts: read the count, add countItem, then write
                    // it back.
                    int count = StaticData.GetOwnItem(TypeItem.meteors);
                    StaticData.SetOwnItem(TypeItem.meteors, count + countItem);
                }
                break;
            case TypeSpinItem.bomb:
                {
                    int count = StaticData.GetOwnItem(TypeItem.bomb);
                    StaticData.SetOwnItem(TypeItem.bomb, count + countItem);
                }
                break;
            case TypeSpinItem.freeze:
                {
                    int count = StaticData.GetOwnItem(TypeItem.freeze);
                    StaticData.SetOwnItem(TypeItem.freeze, count + countItem);
                }
                break;
            case TypeSpinItem.airBaloon:
                {
                    int count = StaticData.GetOwnItem(TypeItem.airBalloon);
                    StaticData.SetOwnItem(TypeItem.airBalloon, count + countItem);
                }
                break;
        }
    }
    public void PopBonus()
    {
        // This only displays the slice's icon and amount, since Claim has already credited the
        // prize.
        popupSpin.Pop(icon, countItem);
    }
}
