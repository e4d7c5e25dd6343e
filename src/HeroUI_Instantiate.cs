/*
 * Spawns the player's hero and respawns it after death. LoadCache loads the HeroDatabase named
 * after GameSetup.heroUsed, instantiates the hero inactive and sets the panel icons, so it must
 * run before the first CreateHero. IECreateHero plays the reborn effect, waits one second,
 * activates the hero, hooks its HP, death and hit events, and rebinds every skill button. A death
 * starts HeroUI_RebornHero's countdown, which calls CreateHero again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using map;

public class HeroUI_Instantiate : MonoBehaviour
{
    [SerializeField]
    AdditionMoveHero additionMoveHero;

    [SerializeField]
    private AdditionSkillHero[] additionSkillHeros;

    HeroUI_Control heroUI_Control;

    void Awake()
    {
        heroUI_Control = GetComponent<HeroUI_Control>();
    }

    GameObject heroCache;

    HeroDatabase heroDatabase;

    void Start()
    {
        CreateHero();
    }
    public void LoadCache()
    {
        // The resource name is the heroUsed value as text.
        heroDatabase = Resources.Load<HeroDatabase>(GameSetup.heroUsed.ToString());

        heroCache = Instantiate(heroDatabase.heroSource);

        heroUI_Control.SetDisplay(heroDatabase.iconHero, heroDatabase.iconSkill1, heroDatabase.iconSkill2);

        heroCache.SetActive(false);
    }

    GameObject effDie;

    GameObject effReborn;

    /// <summary>
    /// Spawn point: taken from Map_Sub on the first spawn, then the place where the hero last died.
    /// </summary>
    Vector3 posInstantiate = Vector3.zero;

    public GameObject hero
    {
        get;
        set;
    }
    public void CreateHero()
    {
        StartCoroutine(IECreateHero());
    }

    public IEnumerator IECreateHero()
    {
        // Runs on the first spawn only; later respawns reuse the same hero object and its move
        // bindings.
        if (!hero)
        {
            hero = heroCache;

			additionMoveHero.SetHero(hero);

            heroCache.GetComponent<AdditionMoveHero>().SetHero(hero);

            posInstantiate = Map_Sub.Instance.PosIntHero.position;
        }

        if (effDie)
            effDie.SetActive(false);

        effReborn = CallEffect.Call(51);

        effReborn.SetActive(true);

        effReborn.transform.position = posInstantiate + new Vector3(0, 0, -0.0001f);

        effReborn.GetComponent<Effect>().Life(3);

        yield return new WaitForSeconds(1);

        hero.SetActive(true);

        hero.transform.position = posInstantiate;

        IHero iHero = hero.GetComponent<IHero>();

        iHero.AddEventOnChangeHp(SetpercentBlood);

        iHero.Init();

        iHero.AddEventOnDie(() =>
        {
            posInstantiate = hero.transform.position;

            heroUI_Control.ActiveHero(false);

            // Example: a timeReborn of 20 with a VIP reduction of 5 gives a 15 second countdown.
            heroUI_Control.Reborn(iHero.heroData.timeReborn - Vip.vipCurrent.reduceTimeRevival);

            foreach (var item in additionSkillHeros)
            {
                // Skill buttons are reset on death and rebound below on the next spawn.
                item.ResetSkill();
            }
        });

        iHero.AddEventOnDie(() =>
        {
            effDie = CallEffect.Call(50);

            effDie.SetActive(true);

            effDie.transform.position = hero.transform.position + new Vector3(0, 0, -0.1f);
        });

        iHero.AddEventOnHit(heroUI_Control.CallHitSos);

        heroUI_Control.ActiveHero(true);

        foreach (var item in additionSkillHeros)
        {
            // SetHero gives each skill one charge and a fresh reload on every spawn.
            item.SetHero(iHero, heroDatabase);
        }

    }

    private void SetpercentBlood(float percent)
    {
        heroUI_Control.SetPercentBlood(percent);
    }
}
