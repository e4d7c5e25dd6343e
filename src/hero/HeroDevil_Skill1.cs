/*
 * Runs the devil's fireball skill at a chosen point. Action saves the point, forces the skill
 * animation and turns the hero toward it. The skill event spawns a pooled projectile at
 * posFireSkill, and completion clears isUseSkill. When the projectile reports arrival, every
 * living, attackable opponent within 0.5 units starts burning with the skill-1 value. An explosion
 * effect then plays and the projectile is hidden.
 */
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;

namespace hero {
    public class HeroDevil_Skill1 : Hero_Skill
    {
        [SerializeField, SpineAnimation] string stateSkill = null;
        [SerializeField, SpineEvent] string eventSkill = null;
        [SerializeField] GameObject skillSource = null;
        [SerializeField] Transform posFireSkill = null;

        List<GameObject> listSkill = new List<GameObject>();

        Vector3 positionSkill = Vector3.zero;
        [SerializeField] LayerMask layerOpponent = 0;


        protected override void Start() {
            base.Start();
            hero_Control.AddEventComplete(OnComplete);
            hero_Control.AddEvent(OnEvent);
        }

        void OnEvent(TrackEntry trackEntry, Spine.Event e) {
            // Only the event name is checked, so any clip that sends eventSkill launches a
            // fireball.
            if (e.Data.Name == eventSkill) {
                OnEventSkill();
            }
        }

        void OnComplete(TrackEntry trackEntry) {
            if (trackEntry.Animation.Name == stateSkill) {
                isUseSkill = false;
            }
        }

        float damageSkill => GetValueOfSkill(1);

        void OnEventSkill() {
            GameObject skill = StaticFunc.PoolingObj(listSkill, skillSource);
            skill.SetActive(true);
            skill.transform.position = posFireSkill.position;
            // The callback reads positionSkill when it runs, so a second Action before arrival
            // moves the blast to the newer point.
            skill.GetComponent<FireBallHeroDevil>().Fire(positionSkill, ()=> {
                Collider2D[] colliderObjs = Physics2D.OverlapCircleAll(positionSkill, 0.5f, layerOpponent);
                for (int i=0; i<colliderObjs.Length; i++) {
                    var ichar = colliderObjs[i].GetComponent<ICharacter>();
                    // A target is burned only if it has an ICharacter, is in the hero's attack
                    // list and is still alive.
                    if (ichar != null && hero_Control.isInListCanAttack(colliderObjs[i].gameObject) && ichar.isLife()) {
                        ichar.Burn(damageSkill, 5, gameObject);
                    }
                }
                GameObject eff = CallEffect.Call(InfoManager.Effect.explosionHero);
                eff.SetActive(true);
                eff.transform.position = positionSkill + new Vector3(0.0f, 0.0f, -0.1f);
                skill.SetActive(false);
            });
        }

        public override void Action(Vector3 position, float timeSkill) {
            base.Action(position, timeSkill);
            positionSkill = position;
            // z is set from y. For example, point (3, 2, 0) becomes (3, 2, 2), and the explosion
            // effect then sits 0.1 in front of that.
            positionSkill.z = positionSkill.y;
            isUseSkill = true;
            hero_Control.ForceAnimation(stateSkill);
            hero_Control.RotateFollow(positionSkill);
            AudioManager.PlaySoundStatic("BossFire_Skill1");
        }
    }
}
