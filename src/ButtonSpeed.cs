/*
 * Shows or hides the speed button, both its sprite and its click collider, once on Awake according
 * to GameSetup.fastGame.
 */
using UnityEngine;

public class ButtonSpeed : MonoBehaviour
{
    [SerializeField] private SpriteRenderer spriteRenderer;
    [SerializeField] private Collider2D c;

    private bool Active
    {
        set
        {
            spriteRenderer.enabled = value;
            c.enabled = value;
        }
    }

    private void Awake()
    {
        Active = GameSetup.fastGame;
    }
}
