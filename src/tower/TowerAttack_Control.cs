/*
 * Tower_Control for towers that attack. It caches the TowerAttack_Action after the base lookups
 * and forwards target filtering to it. It also forces an immediate next attack turn whenever the
 * level is raised above 1 or hell fire starts.
 */
using UnityEngine;

namespace tower {
    public class TowerAttack_Control : Tower_Control {
        #region variable

        #region hidden

        private TowerAttack_Action towerAttack_Action;
        #endregion

        #endregion

        #region main

        #region override
        protected override void Awake () {
            base.Awake ();
            towerAttack_Action = GetComponent<TowerAttack_Action> ();
        }
        #endregion

        #region func

        public bool isInListCanAttack (GameObject opponent) {
            return towerAttack_Action.isInListCanAttack (opponent);
        }

        public override int Level {
            get {
                return base.Level;
            }
            set {
                base.Level = value;
                // The base setter runs first, so the forced turn already uses the new level's
                // data. Setting level 1 does not force a turn.
                if (value > 1) {
                    towerAttack_Action.NextTurnImeditate ();
                }
            }
        }
        public override void HellFire(float timeHellFire, int index) {
            base.HellFire(timeHellFire, index);
            towerAttack_Action.NextTurnImeditate ();
           
        }

        #endregion

        #endregion
    }
}
