/*
 * Runs the archer's arrow-rain skill on a chosen point. Action stores the point, turns the hero
 * toward it and forces the skill animation; the animation's skill event calls CallSkill, and
 * completion clears isUseSkill. CallSkill fires one pooled arrow at each living opponent within 1
 * unit of the point, plus ten damage-free arrows at random spots nearby. It then plays the impact
 * sound half a second later.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine;
using Spine.Unity;

namespace hero {
    public class HeroArcher_Skill2 : Hero_Skill
    {
        Vector3 posSkill = Vector3.zero;
        [SerializeField] LayerMask layerOpponent = 0;
        [SerializeField, SpineAnimation] string stateSkill = null;
        [SerializeField, SpineEvent] string eventSkill = null;
        [SerializeField] GameObject arrowSource = null;
        List<GameObject> listArrow = new List<GameObject>();


        protected override void Start() {
            base.Start();
            hero_Control.AddEventComplete(OnComplete);
            hero_Control.AddEvent(OnEvent);
        }

        void OnEvent(TrackEntry trackEntry, Spine.Event e) {
            if (trackEntry.Animation.Name == stateSkill && e.Data.Name == eventSkill) {
                CallSkill();
            }
        }

        void OnComplete(TrackEntry trackEntry) {
            if (trackEntry.Animation.Name == stateSkill) {
                isUseSkill = false;
            }
        }

        public override void Action(Vector3 position, float timeSkill) {
            base.Action(position, timeSkill);
            AudioManager.PlaySoundStatic("HeroArcherSkill2");
            posSkill = position;
            hero_Control.RotateFollow(posSkill);
            isUseSkill = true;
            hero_Control.ForceAnimation(stateSkill);
        }

        float ranger => 1.0f;
        float damage => GetValueOfSkill(2);

        void CallSkill() {
            foreach (Collider2D col in Physics2D.OverlapCircleAll(posSkill, ranger, layerOpponent)) {
                ICharacter ichar = col.GetComponent<ICharacter>();
                if (ichar.isLife()) {
                    GameObject arrow = StaticFunc.PoolingObj(listArrow, arrowSource);
                    arrow.SetActive(true);
                    // Each arrow starts 10 units above the point and 4 units toward the hero's
                    // side. For example, with the hero at x 5 and the point at x 2, the start is
                    // at target x + 4.
                    Vector3 posFire = ichar.center.position; posFire.y = posSkill.y + 10;
                    posFire.x += (transform.position.x > posSkill.x) ? 4f : -4f;
                    arrow.transform.position = posFire;
                    arrow.GetComponent<ArrowStraight>().Fire(ichar, damage, Random.Range(0.3f, 0.7f));
                }
            }
            for (int i=0; i<10; i++) {
                GameObject arrow = StaticFunc.PoolingObj(listArrow, arrowSource);
                arrow.SetActive(true);
                float rX = UnityEngine.Random.Range(-ranger, ranger);
                // The same scaled offset is added to both y and z, so each spot lies within 1 unit
                // on x and within 0.7 on y and z.
                float rZ = UnityEngine.Random.Range(-ranger, ranger) * 0.7f;
                Vector3 posX = posSkill + new Vector3(rX, rZ, rZ);
                Vector3 posFire = posX; posFire.y = posSkill.y + 10;
                posFire.x += (transform.position.x > posSkill.x) ? 4f : -4f;
                arrow.transform.position = posFire;
                // These ten arrows aim at positions rather than characters, and no damage is
                // passed to them.
                arrow.GetComponent<ArrowStraight>().Fire(posX, Random.Range(0.3f, 0.7f));
            }
            // Invoke finds the method by its name string, so CallSound must keep exactly this
            // name.
            Invoke("CallSound", 0.5f);
        }

        void CallSound() {
            AudioManager.PlaySoundStatic("HeroArcherSkill2Action");
        }
    }
}
