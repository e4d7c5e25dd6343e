/*
 * Flies the arrow along ParabolMove's arc. On landing it either damages the opponent and switches
 * off, or shows states[1] for one second before switching off. The point overload picks its victim
 * at launch from colliders near the aim point, and falls back to a plain miss flight when there
 * are none. The target overload decides at landing, from the body's liveness and its distance.
 */
using UnityEngine;

[RequireComponent(typeof(ParabolMove))]
public class Arrow : MonoBehaviour, IWeapon
{
    [SerializeField] SpriteRenderer spriteRenderer;
    [SerializeField] Sprite[] states;
    ParabolMove parabolMove;
    [SerializeField] int effIndex = -1;
    void Awake()
    {
        parabolMove = GetComponent<ParabolMove>();
    }
    /// <summary>
    /// Miss flight: nothing is damaged, the landed sprite shows for one second, then Off runs
    /// through Invoke by method name.
    /// </summary>
    public void Fire(Vector3 pos, float delay = 0)
    {
        spriteRenderer.sprite = states[0];
        parabolMove.Move(pos, () =>
        {
            spriteRenderer.sprite = states[1];
            Invoke(nameof(Off), 1);
        }, delay);
    }
    public void Fire(Vector3 pos, LayerMask layerOpponent, float damage, System.Action onCollision, float delay = 0)
    {
        // The victim is chosen now, at launch, from a 0.2-unit circle around pos. When several
        // colliders overlap, only the first in the returned array is used.
        Collider2D[] cols = Physics2D.OverlapCircleAll(pos, 0.2f, layerOpponent);
        if (cols.Length != 0)
        {
            GameObject opponent = cols[0].gameObject;
            ICharacter_Receive iCharacter_Receive = opponent.GetComponent<ICharacter_Receive>();
            ICharacter_Healthy iCharacter_Healthy = opponent.GetComponent<ICharacter_Healthy>();
            spriteRenderer.sprite = states[0];
            parabolMove.Move(pos, () =>
            {
                // Only liveness is checked on landing, not distance, so a living target that has
                // moved away is still hit.
                if (iCharacter_Healthy.isLife())
                {
                    iCharacter_Receive.Hit(damage,gameObject,0);
                    // A hit switches the arrow off at once, after its effect when there is one.
                    if(effIndex > -1)
                    {
                        GameObject eff = CallEffect.Call(effIndex);
                        eff.SetActive(true);
                        eff.transform.position = transform.position + new Vector3(0, 0, -0.001f);
                    }
                    Off();
                }
                else
                {
                    spriteRenderer.sprite = states[1];
                    Invoke(nameof(Off), 1);
                }
                // Runs on hit and miss alike, after the arrow's own handling.
                onCollision?.Invoke();
            }, delay);
        }
        else
            Fire(pos, delay);
    }
    public void Fire(GameObject target,float damage, System.Action onCollision, float delay = 0)
    {
        ICharacter_Body iCharacter_Body = target.GetComponent<ICharacter_Body>();
        ICharacter_Receive iCharacter_Receive = target.GetComponent<ICharacter_Receive>();
        ICharacter_Healthy iCharacter_Healthy = target.GetComponent<ICharacter_Healthy>();
        spriteRenderer.sprite = states[0];
        parabolMove.Move(iCharacter_Body.center, () =>
        {
            // Example: with sizeBody 0.5, an arrow landing 0.3 from the body center hits. One
            // landing 0.6 away, or a dead target, takes the miss branch.
            if (iCharacter_Healthy.isLife() && Vector2.Distance(iCharacter_Body.center.position, transform.position) < iCharacter_Body.sizeBody)
            {
                iCharacter_Receive.Hit(damage,gameObject,0);
                if (effIndex > -1)
                {
                    GameObject eff = CallEffect.Call(effIndex);
                    eff.SetActive(true);
                    eff.transform.position = transform.position + new Vector3(0, 0, -0.5f);
                    Off();
                }
                Off();
            }
            else
            {
                spriteRenderer.sprite = states[1];
                Invoke(nameof(Off), 1);
            }
            onCollision?.Invoke();
        }, delay);
    }
    void Off()
    {
        gameObject.SetActive(false);
    }
}
