/*
 * Sets a pet's icon sprite and shows or hides its selection renderer.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetUI_Display : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer icon;
    [SerializeField]
    private SpriteRenderer selectedObj;

    public void SetIcon(Sprite iconSpr)
    {
        icon.sprite = iconSpr;
    }
    public void Select(bool selected)
    {
        selectedObj.enabled = selected;
    }
}
