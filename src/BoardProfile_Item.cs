/*
 * Shows an item's icon and count; a count of zero hides the count and sets the icon's shader to
 * the inactive state.
 */
using TMPro;
using UnityEngine;

public class BoardProfile_Item : MonoBehaviour
{
    [SerializeField] TextMeshPro countText;
    [SerializeField] SpriteRenderer icon;
    [SerializeField] GameObject countObj;

    public void Setup(Sprite iconSpr, int count)
    {
        icon.sprite = iconSpr;
        countText.text = count.ToString();

        Active(count > 0);
    }

    void Active(bool active)
    {
        countObj.SetActive(active);
        // Inactive sets "_EffectAmount" to 1 and "_Light" to 0.6; active restores 0 and 1.
        icon.material.SetFloat("_EffectAmount", active ? 0 : 1);
        icon.material.SetFloat("_Light", active ? 1 : 0.6f);
    }
}
