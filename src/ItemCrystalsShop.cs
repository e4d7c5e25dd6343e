/*
 * Same as ItemGemsShop, but the bonus label uses sprite 3 instead of 0.
 */
using TMPro;
using UnityEngine;

public class ItemCrystalsShop : ItemGemsShop
{
    protected override void Start()
    {
        base.Start();
        bonusText.text = "<sprite=3> " + Bonus.ToString();
    }
}
