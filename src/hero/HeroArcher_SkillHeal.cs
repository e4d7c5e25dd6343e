/*
 * Archer heal skill. Action stores the duration and forces the heal animation, and the heal
 * animation's Spine event starts HealControl. On each half-second tick, HealControl heals the hero
 * by damageHeal and fully heals every living ally within radius 20. Each tick also spawns effect 9
 * on every healed character, to be hidden when that character dies. The animation's completion
 * clears isUseSkill.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Spine.Unity;
using Spine;

namespace hero
{
    public class HeroArcher_SkillHeal : Hero_Skill
    {
        [SerializeField]  private LayerMask layerHeal;
        private float timeHeal = 0f;

        [SerializeField, SpineAnimation]
        private string stateHeal;
        [SerializeField, SpineEvent(dataField = "stateHeal")]
        private string eventHeal;


        protected override void Start()
        {
            base.Start();

            hero_Control.AddEventComplete(OnComplete);
            hero_Control.AddEvent(OnEvent);

        }

        private void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (trackEntry.Animation.Name == stateHeal
                && e.Data.Name == eventHeal)
            {
                StartCoroutine(HealControl());
            }
        }
        private void OnComplete(TrackEntry trackEntry)
        {
            if (trackEntry.Animation.Name == stateHeal)
            {
                isUseSkill = false;
            }
        }

        public override void Action(Vector3 position, float timeSkill)
        {
            base.Action(position, timeSkill);

            // The duration is kept for HealControl, which starts later from the animation event.
            timeHeal = timeSkill;
            hero_Control.ForceAnimation(stateHeal, false, 1);
            isUseSkill = true;
            AudioManager.PlaySoundStatic("HeroArcherSkill1");
        }
        private float damageHeal
        {
            // Scales with skill slot 1's level. For example, level 2 gives 3000 + 2000 = 5000 per
            // tick.
            get { return 3000 + hero_Control.GetLevelSkill(1) * 1000; }
        }

        private IEnumerator HealControl()
        {
            float t = timeHeal;
            WaitForSeconds waitUpdate = new WaitForSeconds(0.5f);
            // One tick runs per 0.5 seconds while t is positive. For example, timeSkill 2 gives
            // ticks at t 2, 1.5, 1 and 0.5, so four heals.
            while (t > 0.0f)
            {
                GameObject eff = CallEffect.Call(9);
                           eff.SetActive(true);
                eff.transform.position = this.transform.position + new Vector3(0, 0, -0.1f);
                
                // Each tick registers another on-die handler for the effect spawned on that tick.
                hero_Control.AddEventOnDie(delegate
                {
                    eff.SetActive(false);
                    eff.transform.SetParent(null);
                });


                hero_Control.Heal(damageHeal);
                Collider2D[] listChilds = Physics2D.OverlapCircleAll(transform.position, 20, layerHeal);
                for (int i = 0; i < listChilds.Length; i++)
                {
                    ICharacter character = listChilds[i].GetComponent<ICharacter>();

                    if (character.isLife())
                    {
                        // Allies get healed to full, unlike the hero, who gets the level-based
                        // amount.
                        character.Heal(character.MaxHp);
                        GameObject effAlly = CallEffect.Call(9);
                        effAlly.SetActive(true);
                        effAlly.transform.position = listChilds[i].transform.position + new Vector3(0, 0, -0.1f);
                        character.AddEventOnDie(delegate
                        {
                            effAlly.SetActive(false);
                            effAlly.transform.SetParent(null);
                        });
                    }
                }
                t -= 0.5f;
                yield return waitUpdate;
            }
        }

    }
}
