/*
 * Cannon attack behaviour built on TowerAttack_Action. Damage grows with hell fire and LevelInit,
 * and the attack interval shrinks with hell fire or an energised wizard on the same land. Each
 * attack rolls a stun (LevelInit > 2) and a crit (Level > 3), each gated by RandomProbability(20).
 * The shot then goes to the TowerCannon_Level for the current level, together with the splash
 * radius and an effect index. The callback shows crit pop text at the target.
 */
using UnityEngine;

namespace tower {
    /// <summary>
    ///       tower cannon show action in arena
    /// </summary>
    public class TowerCannon_Action : TowerAttack_Action {
        #region variable

        #region editor
        [SerializeField] private TowerCannon_Level[] towerCannon_Levels;
        #endregion

        #region hidden

        private int level {
            get {
                return tower_Control.Level;
            }
        }
        private float damage {
            get {
                // For example, a base of 10 with hell fire and LevelInit > 0 gives 10 * 1.5 * 1.15
                // = 17.25.
                return tower_Control.towerData.damage * (tower_Control.iTowerLand.isHellFire ? 1.5f : 1) * (tower_Control.LevelInit > 0 ? 1.15f : 1);
            }
        }
        /// <summary>
        /// Splash radius passed to each cannonball: 0.6 while LevelInit is 0 or 1, and 0.8 above.
        /// </summary>
        private float rangerCannon {
            get {
                if (tower_Control.LevelInit <= 1)
                    return 0.6f;
                return 0.8f;
            }
        }
        protected override float timeAttack {
            get {
                // Hell fire makes attacks six times as frequent. The wizard quarter applies only
                // without hell fire, so the two never stack.
                return base.timeAttack * (tower_Control.iTowerLand.isHellFire ? 1 / 6f : 1) * (hasWizartEnergy && !tower_Control.iTowerLand.isHellFire ? 0.25f : 1);
            }
        }
        private bool hasWizartEnergy {
            get {
                ITowerWizart wizart = tower_Control.iTowerLand.listTower.Find (x => x.TypeTower == TypeTower.towerWizart) as ITowerWizart;
                return wizart != null&&wizart.HasEnergy;
            }
        }
        #endregion

        #endregion

        #region main

        #region func

        protected override void AttackOpponent (GameObject opponent) {
            base.AttackOpponent (opponent);

            // This roll is passed to the level as its stun flag.
            bool hasCrashAround = (tower_Control.LevelInit > 2 && StaticFunc.RandomProbability (20));
            bool hasCrit = (tower_Control.Level > 3 && StaticFunc.RandomProbability (20));
            // A crit doubles the damage of this shot only.
            float damage = this.damage * (hasCrit ? 2 : 1);
            // The last argument is the effect index handed to the cannonball: 4 at level 1, 27 at
            // every other level.
            towerCannon_Levels[level - 1].Attack (tower_Control.Level,opponent,layerOpponent, damage, rangerCannon, hasCrashAround,
                () => {
                    if (hasCrit) {
                        GameObject eff=CallEffect.Call (40);
                        eff.SetActive (true);
                        eff.transform.position = opponent.transform.position + new Vector3 (0, 0.5f, -0.2f);
                        eff.GetComponent<PopText> ().SetEfx (4);
                    }
                }
            ,(tower_Control.Level == 1)?4:27);
        }

        #endregion

        #endregion
    }
}
