/*
 * Draws the hero portrait panel: the health fill, greying of the portrait while the hero is
 * inactive, the two skill icons, and the hit alert object.
 */
using UnityEngine;

public class HeroUI_Display : MonoBehaviour
{

    [SerializeField]
    Renderer rendererBlood;

    [SerializeField]
    private SpriteRenderer iconRenderer;

    [SerializeField]
    private SpriteRenderer iconSkill1Renderer;

    [SerializeField]
    private SpriteRenderer iconSkill2Renderer;

    [SerializeField]
    GameObject hitSos;

    [SerializeField]
    private Renderer iconHero;

    public void SetPercentBlood(float percent)
    {
        // The value is written straight into the fill; HeroUI_Instantiate forwards the hero's HP
        // change values here.
        rendererBlood.material.SetFloat("_Fillpercentage", percent);
    }

    public void ActiveHero(bool active)
    {
        // Uses the same convention as the addition icons: 0 when active, 1 when not.
        iconHero.material.SetFloat("_EffectAmount", active ? 0 : 1);
    }

    public void SetDisplay(Sprite icon, Sprite iconSkill1, Sprite iconSkill2)
    {
        iconRenderer.sprite = icon;

        iconSkill1Renderer.sprite = iconSkill1;

        iconSkill2Renderer.sprite = iconSkill2;
    }

    public void CallHitSos()
    {
        // Only shows the alert; nothing here hides it again.
        hitSos.SetActive(true);
    }
}
