/*
 * Runs the devil's draining burst around itself. Action forces the skill animation, and completion
 * clears isUseSkill. The skill event hits every living, attackable opponent within 1 unit with the
 * skill-2 value and heals the hero for each one hit.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

namespace hero {
    public class HeroDevil_Skill2 : Hero_Skill
    {
        [SerializeField, SpineAnimation] string stateSkill = null;
        [SerializeField, SpineEvent] string eventSkill = null;

        [SerializeField] LayerMask layerOpponent = 0;

        protected override void Start() {
            base.Start();
            hero_Control.AddEventComplete(OnComplete);
            hero_Control.AddEvent(OnEvent);
        }

        void OnEvent(TrackEntry trackEntry, Spine.Event e) {
            if (e.Data.Name == eventSkill) {
                OnEventSkill();
            }
        }

        /// <summary>
        /// The position is read when the event fires, not at Action, so the burst is centred on
        /// wherever the hero stands then.
        /// </summary>
        Vector3 positionSkill => transform.position;
        float damageSkill => GetValueOfSkill(2);

        void OnEventSkill() {
            Collider2D[] colliderObjs = Physics2D.OverlapCircleAll(positionSkill, 1.0f, layerOpponent);
            for (int i=0; i<colliderObjs.Length; i++) {
                var ichar = colliderObjs[i].GetComponent<ICharacter>();
                if (ichar != null && hero_Control.isInListCanAttack(colliderObjs[i].gameObject) && ichar.isLife()) {
                    ichar.Hit(damageSkill, gameObject, 0);
                    // The heal is 30 percent per target hit, so three targets at 100 damage heal
                    // 90.
                    hero_Control.Heal(damageSkill * 0.3f);
                }
            }
        }

        void OnComplete(TrackEntry trackEntry) {
            if (trackEntry.Animation.Name == stateSkill) {
                isUseSkill = false;
            }
        }

        public override void Action(Vector3 position, float timeSkill) {
            base.Action(position, timeSkill);
            isUseSkill = true;
            hero_Control.ForceAnimation(stateSkill);
            AudioManager.PlaySoundStatic("BossFire_Skill2");
        }

    }
}
