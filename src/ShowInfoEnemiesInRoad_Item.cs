/*
 * Fills one enemy entry with its icon and a count label such as "x3".
 */
using UnityEngine;

using TMPro;
public class ShowInfoEnemiesInRoad_Item : MonoBehaviour
{
    [SerializeField]
    SpriteRenderer icon;
    [SerializeField]
    private TextMeshPro countText;
    public void Setup(Sprite iconSpr, int count)
    {
        icon.sprite = iconSpr;
        countText.text = "x"+count;
    }
}
