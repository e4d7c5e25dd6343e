/*
 * Runs the devil hero's basic attack. AttackOpponent walks toward the target and plays a random
 * attack animation, or the strong attack once three fireballs have been counted and the hero
 * stands close. OnEvent, registered in Start, handles the animation events. A normal attack event
 * launches a pooled fireball whose collision callback heals the hero and shows crit text. A strong
 * attack event damages every attackable opponent near posStrongAttack, and ResetParam clears the
 * fireball count.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Spine;

namespace hero {
    public class HeroDevil_Attack : Hero_Attack
    {
        [SerializeField, SpineAnimation] string[] stateAttacks = null;
        [SerializeField, SpineEvent] string eventAttack = null;
        [SerializeField, SpineAnimation] string stateIdle = null;
        [SerializeField] GameObject fireBallSource = null;
        [SerializeField] Transform[] posAttackFireBalls = null;
        [SerializeField, SpineAnimation] string stateStrongAttack = null;
        [SerializeField, SpineEvent] string eventStrongAttack = null;
        [SerializeField] Transform posStrongAttack = null;
        HeroDevil_Control heroDevil_Control = null;
        List<GameObject> listfireBall = new List<GameObject>();
        /// <summary>
        /// This count rises only while skill 0 is above level 13. AttackOpponent switches to the
        /// strong attack once it reaches 3, and resets it when it does.
        /// </summary>
        int countAttackIntrinsic1 = 0;

        protected override void Awake() {
            base.Awake();
            heroDevil_Control = GetComponent<HeroDevil_Control>();
        }
        protected override void Start() {
            base.Start();
            army_Control.AddEvent(OnEvent);
        }

        float damage => heroDevil_Control.heroData.damage;
        bool hasIntrinsic1 => heroDevil_Control.GetLevelSkill(0) > 13;
        bool hasIntrinsic2 => heroDevil_Control.GetLevelSkill(1) > 13;
        float ratioHeal => 0.1f;

        void OnEvent(TrackEntry trackEntry, Spine.Event e) {
            if (e.Data.Name == eventAttack) {
                bool hasCrit = this.hasCrit;
                GameObject opponent = this.opponent;
                // This local shadows the damage property. It is doubled on crit and captured, so
                // the collision heal is based on the damage actually sent.
                float damage = this.damage * (hasCrit ? 2 : 1);
                GameObject fireBall = StaticFunc.PoolingObj(listfireBall, fireBallSource);
                fireBall.SetActive(true);
                // The first listed attack clip fires from the first point and every other clip
                // from the second, so posAttackFireBalls needs at least two entries.
                fireBall.transform.position = trackEntry.Animation.Name == stateAttacks[0] ? posAttackFireBalls[0].position : posAttackFireBalls[1].position;
                fireBall.GetComponent<FireBall>().Fire(gameObject, opponent, damage);
                // Plain assignment replaces whatever callback a reused pooled fireball still had.
                fireBall.GetComponent<FireBall>().onCollision = ()=> {
                    if (hasIntrinsic2) {
                        // The heal is 10 percent of the fireball's damage; for example, a crit of
                        // 80 from base 40 heals 8.
                        army_Control.Heal(damage * ratioHeal);
                    }
                    if (hasCrit) {
                        opponent.GetComponent<ICharacter_Receive>().PopTextEff(EffectType.BuffCrit);
                    }
                };
                if (hasIntrinsic1) {
                    countAttackIntrinsic1 ++;
                }
                AudioManager.PlaySoundStatic("BossFire_Attack" + Random.Range(1, 3).ToString());
            }
            if (e.Data.Name == eventStrongAttack) {
                Collider2D[] objs = Physics2D.OverlapCircleAll(posStrongAttack.position, 0.5f, layerOpponent);
                float totalDamage = 0;
                // Only opponents in the hero's attack list are hit, each for damage without crit.
                // With three targets at 40, the total is 120 and the heal is 12.
                for (int i = 0; i < objs.Length; i++) {
                    if (heroDevil_Control.isInListCanAttack(objs[i].gameObject)) {
                        var icha = objs[i].GetComponent<ICharacter>();
                        if (icha != null) {
                            icha.Hit(damage, gameObject, timeAttack);
                            totalDamage += damage;
                        }
                    }
                }
                if (hasIntrinsic2) {
                    army_Control.Heal(totalDamage * ratioHeal);
                }
            }
        }

        protected override void AttackOpponent(GameObject opponent) {
            base.AttackOpponent(opponent);
            ICharacter_Body body = opponent.GetComponent<ICharacter_Body>();
            // The devil stops half a body size short of the target, rather than a full body size.
            Vector3 posCheck = Vector3.MoveTowards(opponent.transform.position, transform.position, ranger + body.sizeBody / 2.0f);
            moveToAttack = false;
            army_Control.MoveTo(posCheck, a=> {
                moveToAttack = true;
                if (!canAttack) return;
                string attackAction = stateAttacks[UnityEngine.Random.Range(0, stateAttacks.Length)];
                if (countAttackIntrinsic1 >= 3) {
                    // The strong attack also needs posCheckAttack within 0.7 units of the target.
                    // Otherwise the count is kept and a random attack plays instead.
                    if (Vector3.Distance(posCheckAttack, opponent.transform.position) < 0.7f) {
                        countAttackIntrinsic1 = 0;
                        attackAction = stateStrongAttack;
                        AudioManager.PlaySoundStatic("BossFire_StrongAttack");
                    }
                }
                army_Control.RotateFollow(opponent.transform.position);
                // The clip length over the attack interval sets the playback speed, which never
                // drops below 1.
                army_Control.CallAnimation(attackAction, false, Mathf.Max(hero_Control.GetDuration(attackAction) / timeAttack, 1));
                army_Control.AddAnimation(stateIdle);
            });
        }

        public override void ResetParam() {
            base.ResetParam();
            countAttackIntrinsic1 = 0;
        }
    }
}
