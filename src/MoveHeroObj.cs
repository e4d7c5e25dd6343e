/*
 * The drag marker for moving the hero. SetHero binds the hero. OnDrag stretches a line sprite from
 * the hero to the marker. On release, Action orders a controllable hero to walk to the marker. It
 * pauses attacking until the move callback runs, shows a flag effect, and plays the hero's own
 * voice at most once per second. The marker is then hidden.
 */
using UnityEngine;

public class MoveHeroObj : MonoBehaviour, IAddition
{
    private GameObject hero;
    [SerializeField]
    private SpriteRenderer line;
    private Vector2 size = new Vector2(1f, 0.04f);

    bool canCallSound = true;

    void Awake()
    {
        // Keeps the line's height from the sprite. OnDrag updates only the width.
        size = line.size;
    }
    public void SetHero(GameObject hero)
    {
        this.hero = hero;
    }
    public void Action()
    {
        // The hero's IHero is fetched on each release rather than cached.
        IHero iHero = hero.GetComponent<IHero>();
        if (iHero.canControl)
        {
            iHero.SetCanAttack(false);

            iHero.StopAction();
            // The callback ignores isCancel, so idle and attacking come back however the move
            // ends.
            iHero.posStand = iHero.MoveTo(transform.position, (isCancel) =>
            {
                iHero.IdleAction();
                iHero.SetCanAttack(true);
            });

            GameObject eff_1 = CallEffect.Call(EffectName.MovingFlag);
            eff_1.SetActive(true);
            eff_1.transform.position = transform.position;

            if (canCallSound)
            {
                canCallSound = false;
                Invoke("ResetCallSound", 1f);
                // The voice clip comes from the hero. The throttle blocks a repeat for 1 s.
                AudioManager.PlaySoundStatic(iHero.soundVoice);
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
        // The line width equals the hero-to-marker distance. The line is anchored at the hero, 5
        // units back on z, and turned toward the marker.
        size.x = Vector2.Distance(transform.position, hero.transform.position);
        line.transform.position = hero.transform.position + new Vector3(0, 0, 5f);
        line.gameObject.LookAt(transform.position);
        line.size = size;
    }
    public void Cancel()
    {
        gameObject.SetActive(false);
    }
}
