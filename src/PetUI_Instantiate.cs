/*
 * Spawns the chosen pet and respawns it after it dies. LoadData must run before Start: it loads
 * the pet's database from Resources by GameSetup.petUsed and makes an inactive copy of the pet
 * prefab. IEInstantiatePet plays a rebirth effect and after one second activates the pet and inits
 * it at level 1. It then waits for the hero, sets it as host and wires the pet to petUI_Control
 * and both AdditionMovePet components. OnPetDie keeps the death spot as the next spawn point,
 * shows a death effect and starts petUI_Control.Reborn.
 */
using System.Collections;
using UnityEngine;
public class PetUI_Instantiate : MonoBehaviour
{
    [SerializeField]
    private AdditionMovePet additionMovePet;
    private Vector3 posInstantiate = Vector3.zero;
    PetUI_Control petUI_Control;
    GameObject petCache;
    PetDatabase petDatabase;
    GameObject pet;
    GameObject effDie;
    GameObject effReborn;
    [SerializeField]
    private HeroUI_Instantiate heroUI_Instantiate;
    #region unity
    private void Awake()
    {
        petUI_Control = GetComponent<PetUI_Control>();
    }
    private void Start()
    {
        InstantiatePet();
    }
    #endregion
    public void LoadData()
    {
        if (GameSetup.canUsePet)
        {
            petDatabase = Resources.Load<PetDatabase>(GameSetup.petUsed.ToString());
            petCache = Instantiate(petDatabase.petSource);
            petCache.SetActive(false);
            ActiveIcon(false);
        }
    }

    public void InstantiatePet()
    {
        StartCoroutine(IEInstantiatePet());
    }
    IEnumerator IEInstantiatePet()
    {

        // Only the first spawn adopts petCache and the spot beside the hero spawn; respawns reuse
        // the same pet at its death position.
        if (!pet)
        {
            pet = petCache;
            petUI_Control.SetIcon(petDatabase.icon);
            posInstantiate = map.Map_Sub.Instance.PosIntHero.position + new Vector3(0.5f, 0);
            ActiveIcon(false);
        }
        if (effDie)
        {
            effDie.SetActive(false);
        }

        effReborn = CallEffect.Call(51);
        effReborn.SetActive(true);
        // A small negative z puts the effect just in front of the spawn point.
        effReborn.transform.position = posInstantiate + new Vector3(0, 0, -0.0001f);
        effReborn.GetComponent<Effect>().Life(3);
        yield return new WaitForSeconds(1);
        ActiveIcon(true);
        pet.SetActive(true);
        pet.transform.position = posInstantiate;
        IArmy iArmy = pet.GetComponent<IArmy>();
        iArmy.Level = 1;
        iArmy.Init();
        // Waits until heroUI_Instantiate.hero is set, so the host link below never gets a missing
        // hero.
        yield return new WaitUntil(() => heroUI_Instantiate.hero);
        var pet_Host = pet.GetComponent<IPet_Host>();
        if (pet_Host != null)
        {
            pet_Host.Sethost(heroUI_Instantiate.hero);
        }

        ((IPet)iArmy).petUI_Control = petUI_Control;
        additionMovePet.SetPet(pet);

        pet.GetComponent<AdditionMovePet>().SetPet(pet);
        iArmy.AddEventOnDie(OnPetDie);
    }
    void OnPetDie()
    {
        ActiveIcon(false);
        posInstantiate = pet.transform.position;
        petUI_Control.Reborn();

        effDie = CallEffect.Call(50);
        effDie.SetActive(true);
        effDie.transform.position = posInstantiate + new Vector3(0, 0, -0.1f);
    }
    void ActiveIcon(bool active)
    {
        // _EffectAmount is 0 while the pet is active and 1 while it is dead or not yet spawned.
        petIcon.material.SetFloat("_EffectAmount", active ? 0 : 1);
    }
    [SerializeField]
    private Renderer petIcon;
}
