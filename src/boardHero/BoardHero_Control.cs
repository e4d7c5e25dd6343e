/*
 * Gives outside code one entry point to the hero board by passing calls on to the setup and
 * display components on the same GameObject.
 */
using UnityEngine;

namespace boardHero
{
    public class BoardHero_Control : MonoBehaviour
    {
        BoardHero_Setup boardHero_Setup;
        BoardHero_ShowHero boardHero_ShowHero;

        public HeroItem GetHeroItemCurent()
        {
            // Looks the setup component up on first use, so this works even before RunCache has
            // run.
            if (!boardHero_Setup)
                boardHero_Setup = GetComponent<BoardHero_Setup>();
            return boardHero_Setup.GetHeroItemCurent();
        }

        public void RunCache()
        {
            boardHero_Setup = GetComponent<BoardHero_Setup>();
            boardHero_ShowHero = GetComponent<BoardHero_ShowHero>();

            boardHero_Setup.RunCache();
            boardHero_ShowHero.RunCache();
        }
    }
}
