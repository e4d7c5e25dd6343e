/*
 * Adds a sprite swap to the always-visible blood bar display, where SetSkin puts the living or the
 * dead sprite on the body renderer according to the Skin value.
 */
using UnityEngine;

public class Fort_Display : CharacterAlwaysShowBlood_Display
{
    [SerializeField] private SpriteRenderer body;
    [SerializeField] private Sprite skinLife;
    [SerializeField] private Sprite skinDie;

    public void SetSkin(Skin skin)
    {
        switch (skin)
        {
            case Skin.life:
                {
                    body.sprite = skinLife;
                }
                break;
            case Skin.die:
                {
                    body.sprite = skinDie;
                    break;
                }
        }
    }

    public enum Skin
    {
        life,
        die
    }

}
