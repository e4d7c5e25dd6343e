/*
 * Knight melee attack. AttackOpponent walks to a stand point beside the target, then plays either
 * the intrinsic-1 animation or a random entry of stateAttacks. Spine events from those animations
 * deal the actual damage in OnEvent, through NormalHitOpponent. A skill level above 13 unlocks
 * each intrinsic: slot 0 enables a chance of the area strike around posAttackIntrinsic1, and slot
 * 1 makes repeated hits on one target shorten timeAttack. countAttackOneTarget and oldOpponent
 * carry the hit streak between events, and ResetParam zeroes the count.
 */
using System;
using UnityEngine;
using Spine.Unity;
using Spine;


namespace hero
{
    public class HeroKnight_Attack : Hero_Attack
    {

        [SerializeField]
        [SpineAnimation]
        private string[] stateAttacks;

        [SerializeField]
        [SpineAnimation]
        private string stateIdle;
        [SerializeField]
        [SpineAnimation]
        private string stateAttack_Intrinsic1;
        [SerializeField]
        [SpineAnimation]
        private string stateAttack_Spread;

        [SerializeField]
        [SpineEvent]
        private string eventAttack;
        [SerializeField]
        [SpineEvent]
        private string eventAttack_Intrinsic1;

        [SerializeField]
        private Collider2D colAttackSpread;
        [SerializeField]
        private Transform posAttackIntrinsic1;

        int ratioIntrinsic1 = 40;
        /// <summary>
        /// Rolls StaticFunc.RandomProbability with ratioIntrinsic1 on every read. AttackOpponent
        /// therefore reads it only once per attack, to pick the animation.
        /// </summary>
        private bool isIntrinsic1
        {
            get
            {
                return hero_Control.GetLevelSkill(0) > 13
                  && StaticFunc.RandomProbability(ratioIntrinsic1);
            }
        }

        private bool isIntrinsic2
        {
            get
            {
                return hero_Control.GetLevelSkill(1) > 13;
            }
        }

        /// <summary>
        /// Consecutive hits on oldOpponent. It grows only while intrinsic 2 is active, and the
        /// timeAttack override reads it.
        /// </summary>
        int countAttackOneTarget = 0;
        GameObject oldOpponent = null;

        HeroKnight_Control heroKnight_Control;
        protected override void Awake()
        {
            base.Awake();
            heroKnight_Control = GetComponent<HeroKnight_Control>();
        }
        protected override void Start()
        {
            base.Start();
            hero_Control.AddEvent(OnEvent);
        }

        /// <summary>
        /// Property of skill slot 1 at its current level. `damage` adds it only while the shield
        /// from HeroKnight_Skill1 is up.
        /// </summary>
        protected float GetValueOfSkill()
        {
            return PropertySkillHero.GetPropertySkill(hero_Control.typeHero, 1, hero_Control.GetLevelSkill(1));
        }
        float damage
        {
            get
            {
                return hero_Control.heroData.damage + (heroKnight_Control.isSkill1 ? GetValueOfSkill() : 0);
            }
        }

        protected override float timeAttack
        {
            get
            {
                // Dividing by min(1 + count × 0.2, 2) shortens the attack time as the streak
                // grows, capped at half. With base 1.0 and count 3 the divisor is 1.6, giving
                // 0.625. From count 5 on the result stays at 0.5.
                return base.timeAttack * (1 / Mathf.Min(1 + countAttackOneTarget * 0.2f, 2));
            }
        }

        void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            // Only events from an animation listed in stateAttacks are handled here.
            // stateAttack_Spread reaches its branch below only if it is also in that list.
            if (Extension.Contains(stateAttacks, trackEntry.Animation.Name))
            {
                if (e.Data.Name == eventAttack)
                {
                    // The current target is captured once, so the streak check below compares the
                    // target this swing was aimed at, even in the spread branch.
                    var atks = opponent;
                    if (trackEntry.Animation.Name == stateAttack_Spread)
                    {
                        float ranger = 1.5f;
                        // A broad circle of radius 1.5 around posCheckAttack finds candidates.
                        // InCollider then keeps only those whose position lies inside
                        // colAttackSpread, so that collider sets the real shape of the spread hit.
                        var cols = Physics2D.OverlapCircleAll(posCheckAttack, ranger, layerOpponent);
                        for (int i = 0; i < cols.Length; i++)
                        {
                            if (StaticFunc.InCollider(cols[i].transform.position, colAttackSpread))
                            {
                                NormalHitOpponent(cols[i].gameObject);
                            }
                        }
                    }
                    else
                    {
                        NormalHitOpponent(atks);
                    }

                    // A new target restarts the streak at 0 before the increment. The first hit on
                    // a target therefore leaves countAttackOneTarget at 1.
                    if (isIntrinsic2)
                    {
                        if (atks != oldOpponent)
                        {
                            oldOpponent = atks;
                            countAttackOneTarget = 0;
                        }

                        countAttackOneTarget++;
                    }

                    // The int Random.Range(1, 4) picks clip 1, 2 or 3.
                    AudioManager.PlaySoundStatic("HeroKnight_Attack" + UnityEngine.Random.Range(1, 4));
                }
            }

            if (trackEntry.Animation.Name == stateAttack_Intrinsic1)
            {
                if (e.Data.Name == eventAttack_Intrinsic1)
                {
                    float ranger = 0.5f;
                    // OverlapCircleAll matches any collider touching the circle. The distance test
                    // below then keeps only objects whose transform lies within 0.5 of the strike
                    // point.
                    var cols = Physics2D.OverlapCircleAll(posAttackIntrinsic1.position, ranger, layerOpponent);
                    for (int i = 0; i < cols.Length; i++)
                    {
                        if (Vector3.Distance(cols[i].transform.position, posAttackIntrinsic1.position) < ranger)
                        {
                            NormalHitOpponent(cols[i].gameObject);
                        }
                    }

                    var effObj = CallEffect.Call(30);
                    effObj.SetActive(true);
                    // The effect is pushed 5 units along z from the strike point.
                    effObj.transform.position = posAttackIntrinsic1.position + new Vector3(0, 0, 5);

                    AudioManager.PlaySoundStatic("HeroKnight_Intrinsic1");
                }
            }
        }

        void NormalHitOpponent(GameObject opponent)
        {
            // hasCrit is read once, so the doubled damage and the crit popup come from the same
            // reading.
            var _hasCrit = hasCrit;
            float dame = damage * (_hasCrit ? 2 : 1);
            var ch = opponent.GetComponent<ICharacter>();
            // Objects without ICharacter take no hit and get no popup.
            if (ch != null)
            {
                ch.Hit(dame, gameObject, timeAttack);
            }

            if (_hasCrit && ch != null)
            {
                ch.PopTextEff(3);
            }
        }

        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);

            var opChar = opponent.GetComponent<ICharacter_Body>();
            // Picks a stand point level with the target, on the knight's side of it. With the
            // target at x 5, the knight at x 2, ranger 1 and sizeBody 0.6, the point is 5 − 1 −
            // 0.3 = 3.7.
            var newPointAttack = opponent.transform.position;
            newPointAttack.x = newPointAttack.x > transform.position.x ?
              newPointAttack.x - ranger - opChar.sizeBody / 2 :
              newPointAttack.x + ranger + opChar.sizeBody / 2;

            // moveToAttack stays false during the walk and is set back to true when the move
            // callback runs.
            moveToAttack = false;
            // The callback ignores isMove. canAttack is checked again here because the hero's
            // state may have changed during the walk.
            army_Control.MoveTo(newPointAttack, (isMove) =>
            {
                moveToAttack = true;
                if (canAttack)
                {
                    army_Control.RotateFollow(opponent.transform.position);

                    string stateAttack = null;

                    if (isIntrinsic1)
                    {
                        stateAttack = stateAttack_Intrinsic1;
                    }
                    else
                    {
                        stateAttack = stateAttacks[UnityEngine.Random.Range(0, stateAttacks.Length)];
                    }

                    // The third argument is the clip length over timeAttack, never below 1. A 1.2
                    // s clip with timeAttack 0.8 gives 1.5, while a clip shorter than timeAttack
                    // gives 1.
                    hero_Control.CallAnimation(stateAttack, false,
                      Mathf.Max(hero_Control.GetDuration(stateAttack) / timeAttack, 1), false);

                    hero_Control.AddAnimation(stateIdle, true, 1);
                }
            });
        }

        public override void ResetParam()
        {
            base.ResetParam();
            countAttackOneTarget = 0;
        }
    }
}
