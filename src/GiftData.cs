/*
 * An asset created from the editor menu that describes one gift by count, item, hero or rune, plus
 * optional bonus gems.
 */
using UnityEngine;
using TMPro;
using reward;

[CreateAssetMenu(menuName = "GiftData/Data")]
public class GiftData : ScriptableObject {
    public string type;
    public int count;

    public TypeItem typeItem;

    public hero.TypeHero typeHero;

    public rune.RuneData runeData;

    public bool isBonusGem;
    public int countBonusGems;
}
