/*
 * Level-4 cannon skill that hits every acceptable opponent around the tower's land.
 * TowerCannon_Control starts the loop with AroundAttackAction. The coroutine polls for a target
 * while the tower is active and starts the super-attack animation on Spine track 1 when it finds
 * one. The damage itself waits for the animation's named event, which calls Attack. AttackOpponent
 * and Attack share the opponent field: the event does nothing until a target has been chosen.
 * Range comes from the tower data, and interval and damage from TowerData_Cannon. ResetParam stops
 * the loop and clears track 1 when the tower is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

namespace tower {
    /// <summary>
    ///       tower cannon show attack around
    /// </summary>
    public class TowerCannon_AroundAttack : MonoBehaviour {
        #region variable

        #region editor
        [SerializeField] private LayerMask layerOpp = 0;
        [SerializeField] private SkeletonAnimation skeletonAnimation;
        [SpineAnimation] [SerializeField] private string stateSuperAttack;
        [SpineEvent]     [SerializeField] private string eventSuperAttack;
        #endregion

        #region hidden

        private TowerCannon_Control towerCannon_Control;
        /// <summary>
        /// Kept so ResetParam can stop the loop started by AroundAttackAction.
        /// </summary>
        private Coroutine attackAroundControl;
        GameObject opponent;
        #endregion

        #endregion

        #region main

        #region func

        void Awake () {
            towerCannon_Control = GetComponent<TowerCannon_Control> ();
        }

        void Start () {
            // Subscribed once in Start. Every event on this skeleton reaches the handler, which
            // filters by name.
            skeletonAnimation.AnimationState.Event += new Spine.AnimationState.TrackEntryEventDelegate (SkeletonAnimation_AnimationState_Event);
        }

        private void SkeletonAnimation_AnimationState_Event (Spine.TrackEntry trackEntry, Spine.Event e) {
            if (e.Data.Name == eventSuperAttack) {
                Attack ();
            }
        }

        #endregion

        #region AttackAroundAction

        public void AroundAttackAction () {
            attackAroundControl = StartCoroutine (AttackAroundControl ());
        }

        private Vector3 posCheckAttack {
            get {
                return towerCannon_Control.iTowerLand.position;
            }
        }
        private float ranger {
            get {
                return towerCannon_Control.towerData.ranger;
            }
        }
        private float timeAttackAround {
            get {
                // The `as` cast needs the tower data to be a TowerData_Cannon. The same holds for
                // damageAttackAround.
                return (towerCannon_Control.towerData as TowerData_Cannon).timeAttackAround;
            }
        }
        private float damageAttackAround {
            get {
                return (towerCannon_Control.towerData as TowerData_Cannon).damageAttackAround;
            }
        }
        private bool canAttack {
            get {
                return towerCannon_Control.active;
            }
        }
        private LayerMask layerOpponent { get { return layerOpp; } }

        /// <summary>
        /// Waits one second after the skill unlocks. After that it re-scans every 0.5 s while idle,
        /// or waits timeAttackAround after triggering an attack.
        /// </summary>
        private IEnumerator AttackAroundControl () {
            yield return new WaitForSeconds (1);
            WaitForSeconds waitDelayUpdate = new WaitForSeconds (0.5f);
            while (true) {
                // The scan still runs while inactive, but no target is taken unless canAttack is
                // true.
                Collider2D[] opponents = Physics2D.OverlapCircleAll (posCheckAttack, ranger, layerOpponent);
                Collider2D opponent = null;
                if (canAttack) {
                    foreach (Collider2D go in opponents) {
                        // Takes the first acceptable collider in overlap order, not the nearest
                        // one.
                        if (AcceptOpponent (go.gameObject)) {
                            opponent = go;
                            break;
                        }
                    }
                }
                if (opponent != null) {
                    AttackOpponent (opponent.gameObject);
                    yield return new WaitForSeconds (timeAttackAround);
                } else {
                    yield return waitDelayUpdate;
                }
            }
        }

        private bool AcceptOpponent (GameObject opponent) {
            ICharacter_Healthy characterHealthy = opponent.GetComponent<ICharacter_Healthy> ();
            // Accepts only targets that pass the control's type list, are alive, and whose
            // transform lies within range of the land's centre. A collider that merely touches the
            // circle can fail the distance test.
            return towerCannon_Control.isInListCanAttack (opponent) && characterHealthy.isLife() && Vector3.Distance (posCheckAttack, opponent.transform.position) <= ranger;
        }
        private void AttackOpponent (GameObject opponent) {
            this.opponent = opponent;
            skeletonAnimation.AnimationState.SetAnimation (1, stateSuperAttack, false);
            // The empty animation on track 1 is scheduled after the clip's own duration with a 0.2
            // s mix, which fades the overlay back to the base track.
            skeletonAnimation.AnimationState.AddEmptyAnimation (1, 0.2f, skeletonAnimation.Skeleton.Data.FindAnimation (stateSuperAttack).Duration);
        }
        void Attack () {
            if (opponent != null) {
                // Angles 0, 60, ..., 300 place six pooled effect-8 copies on an ellipse. For
                // example, with range 3 each sits 2 units out horizontally and at most 1.4 units
                // vertically.
                for (int i = 0; i < 360; i += 60) {
                    GameObject go = CallEffect.Call (8);
                    go.SetActive (true);
                    go.transform.position = posCheckAttack + new Vector3 (Mathf.Cos (i * Mathf.Deg2Rad), Mathf.Sin (i * Mathf.Deg2Rad) * 0.7f, 0) * ranger * 2 / 3;
                }

                // Targets are gathered again when the event fires, so the hit reflects positions
                // at that moment rather than when the animation started.
                Collider2D[] opponents = Physics2D.OverlapCircleAll (posCheckAttack, ranger, layerOpponent);
                foreach (Collider2D _opponent in opponents) {
                    if (AcceptOpponent (_opponent.gameObject)) {
                        ICharacter character= _opponent.GetComponent<ICharacter> ();
                        if (character.isLife())
                            character.Hit (damageAttackAround, this.gameObject, 0);
                    }
                }
                // The sound plays once per event, even if no opponent was actually hit.
                AudioManager.PlaySoundStatic ("TowerCannon_AroundAttack");
            }
        }
        #endregion

        #region func

        public void ResetParam () {
            if (attackAroundControl != null)
                StopCoroutine (attackAroundControl);
            // Removes any super-attack animation still playing on the overlay track.
            skeletonAnimation.AnimationState.ClearTrack (1);
        }

        #endregion

        #endregion
    }
}
