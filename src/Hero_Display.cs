/*
 * Toggles and sizes a range indicator sprite on a hero, hidden from Awake onward.
 */
using UnityEngine;

public interface IHero_Display
{
    void ShowRanger(bool show);
}

public class Hero_Display : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer rangerRenderer;

    private void Awake()
    {
        ShowRanger(false);
    }

    public void ShowRanger(bool show)
    {
        rangerRenderer.enabled = show;
    }

    public void SetRanger(float ranger)
    {
        // The sprite size is the diameter, so a range of 3 gives a 6 by 6 sprite.
        rangerRenderer.size = Vector2.one * ranger * 2; 
    }
}
