/*
 * Toggles the remove button: shader amount, collider and label color change together. When off,
 * the label halves white to 0.5 on every channel, alpha included.
 */
using TMPro;
using UnityEngine;

public class ButtonRemoveRune : MonoBehaviour
{
    [SerializeField]
    private Renderer iconButtonRemove;
    [SerializeField]
    private Collider2D colButtonRemove;
    [SerializeField]
    private TextMeshPro nameText;

    public bool active
    {
        set
        {
            iconButtonRemove.material.SetFloat("_EffectAmount", value ? 0 : 1);
            colButtonRemove.enabled = value;
            nameText.faceColor = value ? Color.white : Color.white / 2;
        }
    }
}
