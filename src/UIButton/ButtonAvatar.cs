/*
 * Sets its SpriteRenderer's sprite to an entry from a serialized array, chosen by index.
 */
using UnityEngine;
using TMPro;

namespace UIButton {
    [RequireComponent(typeof(SpriteRenderer))]
    public class ButtonAvatar : MonoBehaviour {
        SpriteRenderer spriteRenderer;

        [SerializeField] Sprite[] sprites;

        public void SetSprite(int index) {
            // Only the upper end is clamped: asking for 5 with three sprites picks index 2.
            index = Mathf.Min(index, sprites.Length - 1);
            // The renderer is looked up on first use and cached for later calls.
            if(!spriteRenderer) {
                spriteRenderer = GetComponent<SpriteRenderer>();
            }
            spriteRenderer.sprite = sprites[index];
        }
    }
}
