/*
 * Shop entry for a gem pack. It shows the bonus, and an optional VIP coin bonus, as TextMeshPro
 * text with inline sprites, and it exposes the price id of a ShowPriceItem on the same object.
 */
using language;
using TMPro;
using UnityEngine;

public class ItemGemsShop : MonoBehaviour
{
    [SerializeField] private int bonus;
    public int Bonus
    {
        get
        {
            return bonus;
        }
    }
    [SerializeField] private int bonusVipCoin;
    public int BonusVipCoin
    {
        get
        {
            return bonusVipCoin;
        }
    }

    [SerializeField] protected TextMeshPro bonusText;
    [SerializeField] protected TextMeshPro bonusCoinText;
    protected virtual void Start()
    {
        bonusText.text = "<sprite=0> " + Bonus.ToString();
        // The coin label is optional, so entries without one show only the main bonus.
        if (bonusCoinText)            
            bonusCoinText.text = "<sprite=1> " + BonusVipCoin.ToString();
    }

    [SerializeField] private Transform center;
    public Transform Center
    {
        get
        {
            return center;
        }
    }

    public string id
    {
        get
        {
            // id is null when no ShowPriceItem is attached.
            if(GetComponent<ShowPriceItem>())
                return GetComponent<ShowPriceItem>().id;
            return null;
        }
    }
}
