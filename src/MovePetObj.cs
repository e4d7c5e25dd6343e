/*
 * The drag marker for moving a pet. SetPet binds the pet and caches its IPet_Data for the voice
 * clip. OnDrag stretches a line sprite from the pet to the marker. On release, Action orders a
 * controllable pet to walk to the marker. It pauses attacking until the move callback runs, shows
 * a flag effect, and plays the pet's voice at most once every 2 s. The marker is then hidden.
 */
using UnityEngine;

public class MovePetObj : MonoBehaviour, IAddition
{
    [SerializeField]
    private SpriteRenderer line;
    private Vector2 size = new Vector2(1f, 0.04f);

    private IPet_Data iPet_Data;
    private GameObject pet;

    bool canCallSound = true;

    void Awake()
    {
        // Keeps the line's height from the sprite. OnDrag changes only its width.
        size = line.size;
    }
    public void SetPet(GameObject pet)
    {
        this.pet = pet;
        iPet_Data = pet.GetComponent<IPet_Data>();
    }
    public void Action()
    {
        // IArmy is looked up on each release, while IPet_Data is cached in SetPet.
        IArmy iArmy = this.pet.GetComponent<IArmy>();
        if (iArmy.canControl)
        {
            iArmy.SetCanAttack(false);

            iArmy.StopAction();
            // The callback ignores isCancel. The pet idles and may attack again however the move
            // ends.
            iArmy.posStand = iArmy.MoveTo(transform.position, (isCancel) =>
            {
                iArmy.IdleAction();
                iArmy.SetCanAttack(true);
            });

            GameObject eff_1 = CallEffect.Call(EffectName.MovingFlag);
            eff_1.SetActive(true);
            eff_1.transform.position = transform.position;

            if (canCallSound)
            {
                canCallSound = false;
                Invoke("ResetCallSound", 2f);
                // The voice clip comes from the pet's data. The 2 s throttle blocks repeats.
                AudioManager.PlaySoundStatic(iPet_Data.voice);
            }
        }

        gameObject.SetActive(false);
    }
    void ResetCallSound()
    {
        canCallSound = true;
    }
    public void OnDrag()
    {
        // The line width equals the pet-to-marker distance. The line is anchored at the pet, 5
        // units back on z, and turned toward the marker.
        size.x = Vector2.Distance(transform.position, pet.transform.position);
        line.transform.position = pet.transform.position + new Vector3(0, 0, 5f);
        line.gameObject.LookAt(transform.position);
        line.size = size;
    }
    public void Cancel()
    {
        gameObject.SetActive(false);
    }
}
