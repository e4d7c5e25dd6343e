/*
 * Shows a character's icon and level and switches the icon's shader state between active and
 * inactive.
 */
using TMPro;
using UnityEngine;

public class BoardProfile_Character : MonoBehaviour
{
    [SerializeField] TextMeshPro levelText;
    [SerializeField] SpriteRenderer icon;
    [SerializeField] GameObject levelObj;

    public void Setup(Sprite iconSpr, int level)
    {
        icon.sprite = iconSpr;
        levelText.text = level.ToString();
    }

    public void Active(bool active)
    {
        levelObj.SetActive(active);
        // Inactive sets "_EffectAmount" to 1 and "_Light" to 0.6; active restores 0 and 1.
        icon.material.SetFloat("_EffectAmount", active ? 0 : 1);
        icon.material.SetFloat("_Light", active ? 1 : 0.6f);
    }
}
