/*
 * Holds the flag sprites: lays them onto the picker's renderers, maps a picked renderer to its
 * index, and maps an index back to a sprite.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoardNational : MonoBehaviour
{
    [SerializeField]
    Sprite[] sprites;
    [SerializeField]
    SpriteRenderer[] spriteRenderers;

    [SerializeField]
    Sprite iconDefault;

    public void RunCache()
    {
        Setup();
    }
    void Setup()
    {
        for (int i = 0; i < spriteRenderers.Length; i++)
        {
            spriteRenderers[i].sprite = sprites[i];
        }
    }
    public Sprite GetIcon(int iconIndex)
    {
        // With five sprites, -1 or 5 yields iconDefault; GetIndex's -1 for an unknown renderer
        // lands here too.
        if (iconIndex <= -1 || iconIndex > sprites.Length - 1)
            return iconDefault;
        return sprites[iconIndex];
    }
    public int GetIndex(SpriteRenderer spriteRenderer)
    {
        List<SpriteRenderer> list = new List<SpriteRenderer>(spriteRenderers);
        return list.FindIndex((x) => x == spriteRenderer);
    }
}
