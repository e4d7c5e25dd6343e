/*
 * Shows a hero's icon sprite and level number on a board profile through its serialized renderer
 * and text.
 */
using UnityEngine;
using TMPro;

public class BoardProfile_Hero : MonoBehaviour
{
    [SerializeField]
    private TextMeshPro levelText;
    [SerializeField]
    private SpriteRenderer icon;

    public void Setup(Sprite iconSpr, int level)
    {
        // Both renderers must be assigned in the inspector before Setup runs.
        icon.sprite = iconSpr;
        levelText.text = level.ToString();
    }
}
