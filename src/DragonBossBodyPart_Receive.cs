/*
 * Adds a stun reaction to body part hits. While the part is alive and not attacking, every hit is
 * counted, and once the count passes a random threshold the part plays its hit state and a stun
 * sound.
 */
using Spine.Unity;
using UnityEngine;

public class DragonBossBodyPart_Receive : Character_Receive
{
    [SerializeField]
    [SpineAnimation]
    private string stateHit;

    DragonBossBodyPart_Control dragonBossBodyPart_Control;

    protected override void Awake()
    {
        base.Awake();

        dragonBossBodyPart_Control = GetComponent<DragonBossBodyPart_Control>();
    }

    int countHit = 0;
    int countRandom = 1;
    public override void Hit(float loss, GameObject attacker, float timeAttack)
    {
        base.Hit(loss, attacker, timeAttack);

        if (dragonBossBodyPart_Control.isLife() && !dragonBossBodyPart_Control.isAttacking)
        {
            countHit += 1;

            if (countHit > countRandom)
            {
                countHit = 0;

                // Example: countRandom 7 means the eighth counted hit stuns; since countRandom
                // starts at 1, the first stun comes on the second hit.
                countRandom = Random.Range(5, 15);

                AudioManager.PlaySoundStatic("BossDragon_Stun");

                dragonBossBodyPart_Control.ForceAnimation(stateHit, false, 1f);
            }
        }
    }
}
