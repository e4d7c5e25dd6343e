/*
 * Shows one of several prepared sprites on this object's SpriteRenderer.
 */
using UnityEngine;

public class PopText : MonoBehaviour
{
    [SerializeField] private Sprite[] sprites;
    private SpriteRenderer spriteRenderer;

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// The index must lie within sprites, or array access throws.
    /// </summary>
    public void SetEfx(int index)
    {
        spriteRenderer.sprite = sprites[index];
    }
}
