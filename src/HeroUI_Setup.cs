/*
 * Shows or hides the whole game object in Awake, depending on whether GameSetup.openHero is set.
 */
using UnityEngine;

public class HeroUI_Setup : MonoBehaviour
{
    private void Awake()
    {
        Active = GameSetup.openHero;
    }
    public bool Active
    {
        set
        {
            gameObject.SetActive(value);
        }
    }
}
