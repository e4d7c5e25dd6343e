/*
 * Visuals and shot spawning for one cannon level. Attack stores the shot parameters in fields and
 * plays the attack clip, then idle. Each Spine event whose name matches an entry in eventAttacks
 * launches a pooled cannonball from the muzzle with the same index in posAttacks, so the two
 * arrays must line up. The stored fields are read when the event fires, so a newer Attack call
 * made before an older clip's events arrive changes what those events fire.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

namespace tower {
    public class TowerCannon_Level : MonoBehaviour {
        #region variable

        #region editor

        [SerializeField] private SkeletonAnimation skeletonAnimation;
        [SpineAnimation] [SerializeField] private string stateIdle;
        [SpineAnimation] [SerializeField] private string stateAttack;
        /// <summary>
        /// Parallel to posAttacks: the event at index i fires from posAttacks[i].
        /// </summary>
        [SpineEvent]     [SerializeField] private string[] eventAttacks;
        [SerializeField] private Transform[] posAttacks;
        [SerializeField] private GameObject cannonSource;
        #endregion

        #region hidden

        GameObject opponent;
        private float damage;
        private float ranger;
        private bool stun;
        private System.Action onCollision;
        private LayerMask layerOpponent;
        private int level;
        /// <summary>
        /// Pool of cannonball instances cloned from cannonSource.
        /// </summary>
        private List<GameObject> listCannon = new List<GameObject>();
        private int effIndex ;
        #endregion

        #endregion

        #region main

        #region func

        void Start () {
            skeletonAnimation.AnimationState.SetAnimation (0, stateIdle, true);
            skeletonAnimation.AnimationState.Event += new Spine.AnimationState.TrackEntryEventDelegate (SkeletonAnimation_AnimationState_Event);
        }

        private void SkeletonAnimation_AnimationState_Event (Spine.TrackEntry trackEntry, Spine.Event e) {
            for (int i = 0; i < eventAttacks.Length; i++) {
                if (e.Data.Name == eventAttacks[i]) {
                    // Each name is compared against all entries, so one event can fire several
                    // balls if names repeat in the array.
                    GameObject cannon = StaticFunc.PoolingObj (listCannon, cannonSource);
                    cannon.SetActive (true);
                    cannon.transform.position = posAttacks[i].position;
                    Cannon _cannon = cannon.GetComponent<Cannon> ();
                    _cannon.ranger = ranger;
                    _cannon.stun = stun;
                    // Only the ball for event index 0 carries onCollision, so the hit callback
                    // runs at most once per attack, however many balls fire.
                    _cannon.Fire (opponent.transform, layerOpponent, damage, (i == 0) ? onCollision : null, effIndex);
                    AudioManager.PlaySoundStatic (level == 1 ? "TowerCannon_FireLevel1" : "TowerCannon_FireNormal");
                }
            }
        }

        #endregion

        #region Attack

        public void Attack (int level,GameObject opponent, LayerMask layerOpponent, float damage, float ranger, bool stun, System.Action onCollision, int effIndex) {
            this.level = level;
            this.opponent = opponent;
            this.damage = damage;
            this.ranger = ranger;
            this.stun = stun;
            this.onCollision = onCollision;
            this.layerOpponent = layerOpponent;
            this.effIndex = effIndex;
            // Track 0 plays the attack once, then idle loops again because it is queued with no
            // delay.
            skeletonAnimation.AnimationState.SetAnimation (0, stateAttack, false);
            skeletonAnimation.AnimationState.AddAnimation (0, stateIdle, true, 0);

            // Level 1 also plays a loading sound when the attack starts, and a different firing
            // sound when the event arrives.
            if (level == 1) {
                AudioManager.PlaySoundStatic ("TowerCannon_GetCannonLevel1");
            }
        }

        #endregion

        #endregion
    }
}
