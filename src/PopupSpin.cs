/*
 * Activates the prize popup and fills in its icon and a "+count" label, so 5 shows "+5".
 */
using TMPro;
using UnityEngine;

public class PopupSpin : MonoBehaviour
{
    [SerializeField] SpriteRenderer icon;
    [SerializeField] TextMeshPro countText;

    public void Pop(Sprite iconSpr, int count)
    {
        gameObject.SetActive(true);
        icon.sprite = iconSpr;
        countText.text = "+" + count.ToString();
    }
}
