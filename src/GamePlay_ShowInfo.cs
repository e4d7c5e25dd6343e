/*
 * Fills the hero info panel for a given hero and shows it; OffInfo hides it again.
 */
using UnityEngine;

public class GamePlay_ShowInfo : MonoBehaviour
{
    [SerializeField] ShowInfoHero showInfoHero;

    public void ShowInfoHero(IHero iHero)
    {
        showInfoHero.Setup(iHero);
        showInfoHero.Show(true);
    }

    public void OffInfo()
    {
        showInfoHero.Show(false);
    }
}
