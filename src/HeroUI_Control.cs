/*
 * Forwards hero UI requests to the sibling HeroUI_Display, HeroUI_RebornHero and
 * HeroUI_Instantiate components fetched in Awake, so all three must sit on the same GameObject and
 * calls must come after Awake.
 */
using UnityEngine;

public class HeroUI_Control : MonoBehaviour {

    HeroUI_Display heroUI_Display;

    HeroUI_RebornHero heroUI_RebornHero;

    HeroUI_Instantiate heroUI_Instantiate;

    void Awake()
    {
        heroUI_Display = GetComponent<HeroUI_Display>();

        heroUI_RebornHero = GetComponent<HeroUI_RebornHero>();

        heroUI_Instantiate = GetComponent<HeroUI_Instantiate>();
    }

    public void SetPercentBlood(float percent)
    {
        heroUI_Display.SetPercentBlood(percent);
    }

    public void SetDisplay(Sprite icon, Sprite iconSkill1, Sprite iconSkill2)
    {
        heroUI_Display.SetDisplay(icon, iconSkill1, iconSkill2);
    }

    /// <summary>
    /// The countdown ends by calling CreateHero back through this component, which closes the death
    /// and respawn loop.
    /// </summary>
    public void Reborn(float timeReborn)
    {
        heroUI_RebornHero.Reborn(timeReborn);
    }

    public void CreateHero()
    {
        heroUI_Instantiate.CreateHero();
    }

    public void ActiveHero(bool active)
    {
        heroUI_Display.ActiveHero(active);
    }

    public void CallHitSos()
    {
        heroUI_Display.CallHitSos();
    }
}
