/*
 * Runs the archer's heal skill. Action stores the skill duration and forces the heal animation;
 * the animation's heal event starts HealControl, and its completion clears isUseSkill. HealControl
 * ticks every 0.5 seconds for that duration. On each tick it heals the hero by the skill-1 value,
 * fully heals every living character on layerHeal within 20 units, and spawns a heal effect on
 * each.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;
using Spine.Unity;

namespace hero {
    public class HeroArcher_Skill1 : Hero_Skill
    {
        [SerializeField] LayerMask layerHeal = 0;
        [SerializeField, SpineAnimation] string stateHeal = null;
        [SerializeField, SpineEvent] string eventHeal = null;
        /// <summary>
        /// The duration is copied in Action before the animation starts, so it is already set when
        /// the heal event launches the coroutine.
        /// </summary>
        float timeHeal = 0;

        protected override void Start() {
            base.Start();
            hero_Control.AddEventComplete(OnComplete);
            hero_Control.AddEvent(OnEvent);
        }

        void OnEvent(TrackEntry trackEntry, Spine.Event e) {
            if (trackEntry.Animation.Name == stateHeal) {
                if (e.Data.Name == eventHeal) {
                    StartCoroutine(HealControl());
                }
            }
        }

        void OnComplete(TrackEntry trackEntry) {
            if (trackEntry.Animation.Name == stateHeal) {
                isUseSkill = false;
            }
        }

        public override void Action(Vector3 position, float timeSkill) {
            base.Action(position, timeSkill);
            timeHeal = timeSkill;
            hero_Control.ForceAnimation(stateHeal);
            isUseSkill = true;
            AudioManager.PlaySoundStatic("HeroArcherSkill1");
        }

        float damageHeal => GetValueOfSkill(1);

        IEnumerator HealControl() {
            float t = timeHeal;
            WaitForSeconds waitUpdate = new WaitForSeconds(0.5f);
            // The loop runs while t is positive. A 2 s duration gives four ticks, at 2, 1.5, 1 and
            // 0.5; a duration of zero gives none.
            while (t > 0) {
                GameObject eff = CallEffect.Call(InfoManager.Effect.healArcher);
                eff.SetActive(true);
                eff.transform.position = hero_Control.center.position + new Vector3(0.0f, 0.0f, -0.1f);
                // Every tick registers one more death callback, each of which hides the effect
                // spawned on that tick.
                hero_Control.AddEventOnDie(()=> {
                    eff.SetActive(false);
                    eff.transform.SetParent(null);
                });
                hero_Control.Heal(damageHeal);
                foreach (Collider2D col in Physics2D.OverlapCircleAll(transform.position, 20, layerHeal)) {
                    ICharacter ichar = col.GetComponent<ICharacter>();
                    if (ichar.isLife()) {
                        // Allies are healed by their whole MaxHp, while the hero only gets the
                        // skill value.
                        ichar.Heal(ichar.MaxHp);
                        GameObject effAlly = CallEffect.Call(InfoManager.Effect.healArcher);
                        effAlly.SetActive(true);
                        effAlly.transform.position = ichar.center.position + new Vector3(0, 0.2f, -0.1f);
                        ichar.AddEventOnDie(()=> {
                            effAlly.SetActive(false);
                            effAlly.transform.SetParent(null);
                        });
                    }
                }
                t -= 0.5f;
                yield return waitUpdate;
            }
            yield break;
        }
    }
}
