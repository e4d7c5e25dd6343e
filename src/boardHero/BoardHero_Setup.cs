/*
 * Fills a fixed row of hero slots from the HeroDatabase assets loaded from Resources. RunCache
 * loads the assets and sorts them by indexShop, then calls Setup to assign them in that order.
 * Setup can be called again later, for example after an unlock, but only after RunCache has filled
 * heroDatabases. GetHeroItemCurent finds the slot whose hero matches the hero currently in use.
 */
using hero;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace boardHero
{
    public class BoardHero_Setup : MonoBehaviour
    {
        [SerializeField]
        private HeroItem[] heroItems;
        private HeroDatabase[] heroDatabases;

        public void RunCache()
        {
            GetResource();
            Setup();
        }

        private void GetResource()
        {
            heroDatabases = Resources.LoadAll<HeroDatabase>("");
            List<HeroDatabase> list = new List<HeroDatabase>(heroDatabases);
            // Sorts ascending, so the lowest indexShop goes to the first slot.
            list.Sort(delegate (HeroDatabase x, HeroDatabase y)
            {
                return x.indexShop.CompareTo(y.indexShop);
            });
            heroDatabases = list.ToArray();
        }

        public void Setup()
        {
            int index = 0;
            for (int i = 0; i < heroItems.Length; i++)
            {
                if (index < heroDatabases.Length)
                {
                    if (heroDatabases[index].open)
                    {
                        heroItems[i].Setup(heroDatabases[index]);
                    }
                    else
                    {
                        // A closed hero is skipped. The i-- here and the later index++ make the
                        // loop retry the same slot with the next asset. For example, with assets
                        // open, closed, open, slot 0 gets asset 0 and slot 1 gets asset 2.
                        i--;
                    }
                }
                else
                {
                    // Once the assets run out, each remaining slot is set up with null.
                    heroItems[i].Setup(null);
                }
                index++;
            }
        }

        public HeroItem GetHeroItemCurent()
        {
            hero.TypeHero typeHeroCurrent = StaticData.heroUsed;
            for (int i = 0; i < heroItems.Length; i++)
            {
                if (heroItems[i].heroDatabase.typeHero == typeHeroCurrent)
                {
                    return heroItems[i];
                }
            }
            // Returned when no slot holds the hero in use.
            return null;
        }
    }
}
