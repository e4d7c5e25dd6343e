/*
 * Runs the archer hero's basic attack. AttackOpponent walks the hero to a point in front of the
 * target and plays one of three kinds of animation. OnEvent, which Start registers on the army's
 * Spine event stream, turns the animation's attack events into damage. A ranged event fires a
 * pooled arrow whose hit callback applies slow and crit text, and a near event hits the current
 * opponent directly. Skills 0, 1 and 2 above level 13 unlock slow, extra crit and a bonus that
 * scales with the target's Hp, and Awake must fetch HeroArcher_Control before those checks are
 * read.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Spine;

namespace hero {
    public class HeroArcher_Attack : Hero_Attack
    {
        [SerializeField, SpineAnimation] string stateAttack = null;
        [SerializeField, SpineAnimation] string stateAttackUp = null;
        [SerializeField, SpineAnimation] string[] stateNearAttacks = null;
        [SerializeField, SpineAnimation] string stateIdle = null;
        [SerializeField, SpineEvent] string eventAttack = null;
        [SerializeField, SpineEvent] string eventNearAttack = null;
        [SerializeField] GameObject arrowSource = null;
        [SerializeField] GameObject arrowFastSource = null;
        [SerializeField] Transform posFire = null;
        [SerializeField] Transform posFireUp = null;

        /// <summary>
        /// StaticFunc.PoolingObj reuses objects from these two lists; they are kept apart so crit
        /// shots draw from the fast-arrow prefab and normal shots from the plain one.
        /// </summary>
        List<GameObject> listArrow = new List<GameObject>();
        List<GameObject> listFastArrow = new List<GameObject>();

        float damage => army_Control.armyData.damage;

        HeroArcher_Control heroArcher_Control = null;

        bool hasSlow => heroArcher_Control.GetLevelSkill(0) > 13;
        /// <summary>
        /// Skill 1 above level 13 adds 20 to the inherited crit ratio, so an inherited 10 becomes
        /// 30.
        /// </summary>
        protected override float ratioCrit => base.ratioCrit + (heroArcher_Control.GetLevelSkill(1) > 13 ? 20 : 0);
        bool hasHurt => heroArcher_Control.GetLevelSkill(2) > 13;

        protected override void Awake() {
            base.Awake();
            heroArcher_Control = GetComponent<HeroArcher_Control>();            
        }
        protected override void Start() {
            base.Start();
            army_Control.AddEvent(OnEvent);
        }

        protected override void AttackOpponent(GameObject opponent) {
            base.AttackOpponent(opponent);
            ICharacter_Body body = opponent.GetComponent<ICharacter_Body>();
            // The stopping point is measured from the target back toward the archer by range plus
            // body size. If the archer is already closer than that, MoveTowards returns the
            // archer's own position and it does not move.
            Vector3 posCheck = Vector3.MoveTowards(opponent.transform.position, transform.position, ranger + body.sizeBody);
            // This stays false while walking and is set back to true in the arrival callback.
            moveToAttack = false;
            army_Control.MoveTo(posCheck, a=> {
                moveToAttack = true;
                if (canAttack) {
                    // Within 0.5 units of the target, a random near animation plays. Otherwise an
                    // x gap under 0.5 means the target is nearly in line on the x axis, so the
                    // upward shot is used; in all other cases the plain shot plays.
                    string stateRun = (Vector3.Distance(posCheck, opponent.transform.position) < 0.5f) ? stateNearAttacks[UnityEngine.Random.Range(0, stateNearAttacks.Length)] : (Mathf.Abs(posCheck.x - opponent.transform.position.x) < 0.5f) ? stateAttackUp : stateAttack;
                    army_Control.RotateFollow(opponent.transform.position);
                    // The speed factor is clip length over attack interval, floored at 1. For
                    // example, a 1.2 s clip with timeAttack 0.8 plays at 1.5, and the floor means
                    // clips are never slowed below normal speed.
                    army_Control.CallAnimation(stateRun, false, Mathf.Max(hero_Control.GetDuration(stateRun) / timeAttack, 1));
                    army_Control.AddAnimation(stateIdle);
                }
            });
        }

        void OnEvent(TrackEntry trackEntry, Spine.Event e) {
            if (e.Data.Name == eventAttack || e.Data.Name == eventNearAttack) {
                // Crit is read once per event and captured, so the arrow's later hit callback
                // shows crit text only for shots that were doubled.
                bool hasCrit = this.hasCrit;
                bool crit = hasCrit;
                float damageAttack = damage;
                // Crit doubles base damage before the Hp bonus is added. For example, damage 50 on
                // a crit against a target with 1000 Hp gives 100 + 20 = 120.
                if (hasCrit) damageAttack *= 2;
                if (hasHurt) damageAttack += this.opponent.GetComponent<ICharacter>().Hp * 0.02f;
                if (e.Data.Name == eventAttack) {
                    // The opponent is copied to a local so the arrow and its callback keep the
                    // target from fire time, even if this.opponent changes before the hit.
                    GameObject opponent = this.opponent;
                    GameObject arrow = StaticFunc.PoolingObj(crit ? listFastArrow : listArrow, crit ? arrowFastSource : arrowSource);
                    arrow.SetActive(true);
                    arrow.transform.position = posFire.position;
                    // The upward clip fires from the raised point instead of posFire.
                    if (trackEntry.Animation.Name == stateAttackUp) {
                        arrow.transform.position = posFireUp.position;
                    }
                    arrow.GetComponent<IWeapon>().Fire(opponent, damageAttack, ()=> {
                        ICharacter ichar = opponent.GetComponent<ICharacter>();
                        if (hasSlow) {
                            ichar.Slow(2, 0.75f);
                        }
                        if (hasCrit) {
                            ichar.PopTextEff(EffectType.BuffCrit);
                        }
                    });
                    AudioManager.PlaySoundStatic("HeroArcherFireArrow");
                }
                if (e.Data.Name == eventNearAttack) {
                    // Near damage, slow and crit text apply only if the target is still alive when
                    // the event fires.
                    ICharacter ichar = this.opponent.GetComponent<ICharacter>();
                    if (ichar.isLife()) {
                        if (hasSlow) {
                            this.opponent.GetComponent<ICharacter>().Slow(2, 0.75f);
                        }
                        if (hasCrit) {
                            ichar.PopTextEff(EffectType.BuffCrit);
                        }
                        ichar.Hit(damageAttack, gameObject, 0);
                        AudioManager.PlaySoundStatic("HeroArcherNearAttack" + Random.Range(1, 4).ToString());
                    }
                }
            }
        }

    }
}
