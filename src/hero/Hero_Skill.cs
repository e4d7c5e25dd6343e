/*
 * Base class for a hero skill. Action shows the skill effect for timeSkill through its Effect
 * component, then raises onUseSkill. ResetParam hides the effect and clears isUseSkill.
 * GetValueOfSkill gives subclasses the value for the hero's type and the current level of that
 * skill.
 */
using UnityEngine;

namespace hero {
    public class Hero_Skill : MonoBehaviour {

        public bool IsUseSkill {
            get {
                return isUseSkill;
            }
        }

        [SerializeField] GameObject effSkill;

        /// <summary>
        /// Subclasses set this flag; the base class only clears it in ResetParam.
        /// </summary>
        protected bool isUseSkill;

        protected Hero_Control hero_Control;

        virtual protected void Awake() {
            hero_Control = GetComponent<Hero_Control>();
        }

        virtual protected void Start() {

        }

        public System.Action onUseSkill {
            get;
            set;
        }

        /// <summary>
        /// The base class ignores position; overrides can use it.
        /// </summary>
        virtual public void Action(Vector3 position, float timeSkill) {

            effSkill.SetActive(true);
            effSkill.GetComponent<Effect>().Life(timeSkill);

            if(onUseSkill != null) {
                onUseSkill();
            }
        }

        virtual public void ResetParam() {
            effSkill.SetActive(false);
            isUseSkill = false;
        }

        protected float GetValueOfSkill(int skillIndex) {
            // The value is computed from the skill's current level on every call, so it follows
            // level changes.
            return PropertySkillHero.GetPropertySkill(hero_Control.typeHero, skillIndex, hero_Control.GetLevelSkill(skillIndex));
        }
    }
}
