/*
 * Cannon tower control. It adds the level-4 around attack and the level-5 super rocket to the base
 * attacking tower. The Level setter starts each skill when the tower rises from level 3 or below
 * to that level. DestroyTower also stops both skills' coroutines and clears their overlay
 * animations.
 */
using UnityEngine;

namespace tower {
    public class TowerCannon_Control : TowerAttack_Control {
        #region hidden

        private TowerCannon_AroundAttack towerCannon_AroundAttack;
        private TowerCannon_SuperRocket towerCannon_SuperRocket;
        #endregion

        #region main

        #region override

        protected override void Awake () {
            base.Awake ();
            towerCannon_SuperRocket = GetComponent<TowerCannon_SuperRocket> ();
            towerCannon_AroundAttack = GetComponent<TowerCannon_AroundAttack> ();
        }

        public override int Level {
            get {
                return base.Level;
            }
            set {
                // The old level is read before the base setter replaces it. For example, going 3 →
                // 5 starts only the rocket loop and not the around attack, and 4 → 5 starts
                // nothing.
                int currentLevel = this.Level;
                base.Level = value;
                if (currentLevel<=3) {
                    if (value == 4) {
                        towerCannon_AroundAttack.AroundAttackAction ();
                    }

                    if (value == 5) {
                        towerCannon_SuperRocket.SuperRocketAction ();
                    }
                }
            }
        }

        public override void DestroyTower () {
            base.DestroyTower ();
            // Runs after base.DestroyTower has already cleared the land and hidden the object.
            towerCannon_AroundAttack.ResetParam ();
            towerCannon_SuperRocket.ResetParam ();
        }

        #endregion


        #endregion
    }
}
