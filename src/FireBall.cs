/*
 * Homing projectile. Fire records attacker, damage and target, and Update then moves it each frame
 * straight toward the target's center. Flight ends when it is within 0.1 units or the target dies:
 * it hits only a living target, runs onCollision, shows its effect and switches off. A lifetime
 * timer also switches it off with its effect after timeDestroy seconds.
 */
using UnityEngine;

public class FireBall : MonoBehaviour
{
    ICharacter iCharacter;
    GameObject attacker;
    float damage;
    bool isFire;
    [SerializeField] int effIndex = -1;
    [SerializeField] float speed = 1;
    [SerializeField] float timeDestroy = 5;
    float t;
    public System.Action onCollision
    {
        get;
        set;
    }
    public void Fire(GameObject attacker, GameObject opponent, float damage)
    {
        // Unity's bool check on the object is false for null or destroyed targets, which cancel
        // the shot at once.
        if (opponent)
        {
            this.attacker = attacker;
            this.damage = damage;
            iCharacter = opponent.GetComponent<ICharacter>();
            t = 0;
            isFire = true;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        if (t < timeDestroy)
        {
            t += Time.deltaTime;
        }
        else
        {
            CallEff();
            gameObject.SetActive(false);
        }
        if (isFire)
        {
            if (iCharacter.isLife() && Vector2.Distance(transform.position, iCharacter.center.position) > 0.1f)
            {
                // With speed 1 and a 0.02-second frame, the ball advances 0.02 units.
                Vector3 pos = Vector3.MoveTowards(transform.position, iCharacter.center.position + new Vector3(0, 0, -0.1f), speed * Time.deltaTime);
                gameObject.LookAt(pos);
                transform.position = pos;
            }
            else
            {
                if (iCharacter.isLife())
                {
                    iCharacter.Hit(damage, attacker,0);
                }
                onCollision?.Invoke();
                isFire = false;
                CallEff();
                gameObject.SetActive(false);
            }
        }
    }
    void CallEff()
    {
        if (effIndex > -1)
        {
            GameObject eff = CallEffect.Call(effIndex);
            eff.SetActive(true);
            eff.transform.position = transform.position;
        }
    }
}
