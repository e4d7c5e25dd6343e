/*
 * Launches a homing rocket at an opponent's body center through the sibling ChaseMove. When the
 * chase ends it damages nearby opponent-layer colliders, spawns an explosion effect, plays a sound
 * and hides itself.
 */
using UnityEngine;

public class RocketChase : MonoBehaviour
{
    ChaseMove chaseMove = default;

    void Awake()
    {
        chaseMove = GetComponent<ChaseMove>();
    }

    public void Fire(GameObject opponent, float damage, LayerMask layerMask)
    {
        // The opponent must carry ICharacter_Body; the same layerMask drives ChaseMove's
        // retargeting and the explosion query.
        ICharacter_Body _ICharacter_Body = opponent.GetComponent<ICharacter_Body>();
        // Explodes at the rocket's own position with radius 0.5; a collider without
        // ICharacter_Receive is skipped.
        chaseMove.ChaseFollow(_ICharacter_Body.center, layerMask, delegate
        {
            Collider2D[] opponents = Physics2D.OverlapCircleAll(transform.position, 0.5f, layerMask);
            foreach (var item in opponents)
            {
                item.GetComponent<ICharacter_Receive>()?.Hit(damage, gameObject, 0f);
            }
            GameObject eff = CallEffect.Call(25);
            eff.SetActive(true);
            eff.transform.position = transform.position + new Vector3(0f, 0f, -0.1f);
            AudioManager.PlaySoundStatic("TowerCannon_RocketExplosive");
            gameObject.SetActive(false);
        });
    }
}
