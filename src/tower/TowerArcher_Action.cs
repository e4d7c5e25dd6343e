/*
 * Archer attack behaviour built on TowerAttack_Action. It derives damage and attack interval from
 * live tower state: hell fire on the land, LevelInit, and whether a wizard tower on the same land
 * has energy. Each attack picks an arrow count and rolls the level-specific specials, then hands
 * the shot to the TowerArcher_Level entry for the current level. A callback then applies pain,
 * head-shot text or rope to the target.
 */
using UnityEngine;

namespace tower {
    /// <summary>
    ///       tower archer show action in arena
    /// </summary>
    public class TowerArcher_Action : TowerAttack_Action {
        #region variable
        #region editor
        /// <summary>
        /// Indexed by Level - 1, so it needs one entry per reachable level, starting at level 1.
        /// </summary>
        [SerializeField] private TowerArcher_Level[] towerArcher_Levels;
        #endregion

        #region hidden
        private int level {
            get {
                return tower_Control.Level;
            }
        }
        private float damage {
            get {
                // Hell fire multiplies damage by 9.
                return tower_Control.towerData.damage * (tower_Control.iTowerLand.isHellFire ? 9 : 1);
            }
        }
        /// <summary>
        /// Smaller means faster. For example, a base of 1.0 s with LevelInit &gt; 0 and an
        /// energised wizard gives 1 * 0.8696 * 0.25 ≈ 0.217 s. Under hell fire, the wizard factor
        /// is skipped and 2/3 applies instead.
        /// </summary>
        protected override float timeAttack {
            get {
                return base.timeAttack * 
                    (tower_Control.iTowerLand.isHellFire ? 2 / 3f : 1) * 
                    (tower_Control.LevelInit > 0 ? 0.86956525f : 1) *
                    (hasWizartEnergy && !tower_Control.iTowerLand.isHellFire ? 0.25f : 1);
            }
        }
        private bool hasWizartEnergy {
            get {
                // Takes the first wizard-type tower on the same land. The `as` cast yields null if
                // it is not an ITowerWizart, which counts as no energy.
                ITowerWizart wizart = tower_Control.iTowerLand.listTower.Find (x => x.TypeTower == TypeTower.towerWizart) as ITowerWizart;
                return wizart != null&&wizart.HasEnergy ;
            }
        }
        #endregion

        #endregion

        #region main
        #region func

        protected override void  AttackOpponent (GameObject opponent) {
            base.AttackOpponent (opponent);

            // Later rules override earlier ones: rope gives 4 arrows, else wizard energy without
            // hell fire gives 3, else LevelInit > 2 or hell fire gives 2, else 1.
            int numberArrow = 1;
            if (tower_Control.LevelInit > 2||tower_Control.iTowerLand.isHellFire) {
                numberArrow = 2;
            }

            if (hasWizartEnergy && !tower_Control.iTowerLand.isHellFire) {
                numberArrow = 3;
            }

            // Head shot is possible only at level 4 and rope only at level 5, each gated by
            // RandomProbability with the given value.
            bool hasHeadShot = tower_Control.Level==4 && (StaticFunc.RandomProbability (20));
            bool hasRope = tower_Control.Level == 5 && (StaticFunc.RandomProbability (15));
            if (hasRope) {
                numberArrow = 4;
            }
            // This local shadows the damage property, and a head shot doubles it.
            float damage = this.damage * (hasHeadShot ? 2 : 1);
            
            towerArcher_Levels[level - 1].Attack (opponent, damage, numberArrow,
                () => {
                    // The lambda captures hasHeadShot and hasRope from this attack, so the effects
                    // match the roll that chose the arrow count and damage.
                    ICharacter_Receive receive= opponent.GetComponent<ICharacter_Receive>();
                    if (receive != null && tower_Control.LevelInit > 2) {
                        receive.Pain (5);
                    }
                    if (receive != null && hasHeadShot) {
                        receive.PopTextEff(0);
                    }

                    if (receive != null && hasRope) {
                        receive.Rope (5);
                    }
                });
        }

        #endregion

        #endregion
    }
}
