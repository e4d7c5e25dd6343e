/*
 * Level-5 cannon skill that fires a homing rocket. TowerCannon_Control starts it with
 * SuperRocketAction. The coroutine polls a 50-unit circle around the land while the tower is
 * active. It keeps living targets whose move type is in listCanAttack and prefers the enemy with
 * the smallest distanceToEnd. On a hit it starts the super-attack clip on Spine track 1. The
 * rocket is launched later, when the clip's named event calls Attack with the opponent stored by
 * AttackOpponent. Interval and damage come from TowerData_Cannon. ResetParam stops the loop and
 * clears track 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

namespace tower {
    /// <summary>
    ///       tower cannon show attack super rocket
    /// </summary>
    public class TowerCannon_SuperRocket : MonoBehaviour {
        #region variable

        #region editor
        /// <summary>
        /// Move types this skill may target. Every other type is skipped, regardless of distance.
        /// </summary>
        [SerializeField] private List<TypeCharacterMove> listCanAttack = new List<TypeCharacterMove> ();
        [SerializeField] private LayerMask layerOpp = 0;
        [SerializeField] private SkeletonAnimation skeletonAnimation;
        [SpineAnimation] [SerializeField] private string stateSuperAttack;
        [SpineEvent]     [SerializeField] private string eventSuperAttack;
        [SerializeField] private Transform posAttackRocket;
        [SerializeField] private GameObject rocketSource;
        #endregion

        #region hidden

        private TowerCannon_Control towerCannon_Control;
        /// <summary>
        /// Handle kept so ResetParam can stop the polling loop.
        /// </summary>
        private Coroutine superRocketControl;
        GameObject opponent;
        private List<GameObject> listRocket = new List<GameObject> ();
        #endregion

        #endregion

        #region main

        #region func

        void Awake () {
            towerCannon_Control = GetComponent<TowerCannon_Control> ();
        }

        void Start () {
            // Subscribed once in Start. The handler ignores events with other names.
            skeletonAnimation.AnimationState.Event += new Spine.AnimationState.TrackEntryEventDelegate (SkeletonAnimation_AnimationState_Event);
        }

        private void SkeletonAnimation_AnimationState_Event (Spine.TrackEntry trackEntry, Spine.Event e) {
            if (e.Data.Name == eventSuperAttack) {
                Attack ();
            }
        }

        #endregion

        #region SuperRocketAction

        public void SuperRocketAction () {
            superRocketControl = StartCoroutine (SuperRocketControl ());
        }

        private Vector3 posCheckAttack {
            get {
                return towerCannon_Control.iTowerLand.position;
            }
        }
        private float ranger {
            get {
                // A fixed radius of 50, independent of the tower's data.
                return 50;
            }
        }
        private float timeAttack {
            get {
                // Needs the tower data to be a TowerData_Cannon. The same holds for damage.
                return (towerCannon_Control.towerData as TowerData_Cannon).timeAttackSuperRocket;
            }
        }
        private float damage {
            get {
                return (towerCannon_Control.towerData as TowerData_Cannon).damageAttackSuperRocket;
            }
        }
        private bool canAttack {
            get {
                return towerCannon_Control.active;
            }
        }
        private LayerMask layerOpponent { get { return layerOpp; } }
        private TypeCharacterMove GetTypeMove (GameObject opponent) {
            // Assumes every candidate carries ICharacter_Data.
            return opponent.GetComponent<ICharacter_Data> ().characterData.typeMove;
        }
        public bool isInListCanAttack (GameObject opponent) {
            return listCanAttack.Contains (GetTypeMove (opponent));
        }

        private IEnumerator SuperRocketControl () {
            yield return new WaitForSeconds (1);
            WaitForSeconds waitDelayUpdate = new WaitForSeconds (0.5f);
            while (true) {
                Collider2D[] opponents = Physics2D.OverlapCircleAll (posCheckAttack, ranger, layerOpponent);
                Collider2D opponent = null;
                // Only enemies whose distanceToEnd is below 100 can win. For example, with values
                // 12 and 5 the loop keeps the 5 one.
                float rangerOpponent = 100;
                if (canAttack) {
                    foreach (Collider2D go in opponents) {
                        // Assumes every collider on the opponent layer carries ICharacter_Healthy.
                        if (go.GetComponent<ICharacter_Healthy> ().isLife () && isInListCanAttack (go.gameObject)) {
                            IEnemy enemy = go.GetComponent<IEnemy> ();
                            if (enemy != null) {
                                if (enemy.distanceToEnd < rangerOpponent) {
                                    rangerOpponent = enemy.distanceToEnd;
                                    opponent = go;
                                }
                            } else {
                                // A valid collider without IEnemy replaces the current pick
                                // outright. A later enemy still closer than the best distance seen
                                // can take it back.
                                opponent = go;
                            }
                        }
                    }
                }
                if (opponent != null) {
                    AttackOpponent (opponent.gameObject);
                    // After a launch, waits the skill interval before scanning again. Otherwise it
                    // re-polls every 0.5 s.
                    yield return new WaitForSeconds (timeAttack);
                } else {
                    yield return waitDelayUpdate;
                }
            }
        }

        private void AttackOpponent (GameObject opponent) {
            this.opponent = opponent;
            skeletonAnimation.AnimationState.SetAnimation (1, stateSuperAttack, false);
            // The empty animation is scheduled after the clip's duration with a 0.2 s mix, handing
            // control back to track 0.
            skeletonAnimation.AnimationState.AddEmptyAnimation (1, 0.2f, skeletonAnimation.Skeleton.Data.FindAnimation (stateSuperAttack).Duration);
        }
        void Attack () {
            if (opponent != null) {
                // Rocket taken through PoolingObj, with rocketSource as its template.
                GameObject rocket = StaticFunc.PoolingObj (listRocket, rocketSource);
                rocket.SetActive (true);
                rocket.transform.position = posAttackRocket.position;
                // RocketChase does the homing and damage once the rocket has been placed at the
                // launch point.
                rocket.GetComponent<RocketChase> ().Fire (opponent, damage, layerOpponent);
                AudioManager.PlaySoundStatic ("TowerCannon_FireRocket");
            }
        }
        #endregion

        #region func

        public void ResetParam () {
            if (superRocketControl != null)
                StopCoroutine (superRocketControl);
            // Removes any super-attack overlay still playing.
            skeletonAnimation.AnimationState.ClearTrack (1);
        }

        #endregion

        #endregion
    }
}
