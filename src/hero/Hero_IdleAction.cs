/*
 * Adds a check to the inherited idle-action condition, so the idle action is blocked while the
 * hero is using a skill.
 */
using UnityEngine;

namespace hero {
    public class Hero_IdleAction : Army_ActionIdle {
        private Hero_Control hero_Control = null;

        protected override void Awake() {
            base.Awake();
            hero_Control = GetComponent<Hero_Control>();
        }
        protected override bool canAction { get { return base.canAction && !hero_Control.IsUseSkill; } }
    }
}
