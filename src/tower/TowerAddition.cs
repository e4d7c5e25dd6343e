/*
 * Handles a tower being dragged in from the UI and dropped on a build slot. While dragging, OnDrag
 * resolves the ITowerLand under the object, and the iTowerLand setter moves the range previews
 * from the old land to the new one. On release, Action either builds on that land or plays an
 * effect and hides the object. Cancel drops the target without building. Awake must fill
 * tower_Control before any drag, because the setter and Action read it.
 */
using UnityEngine;

namespace tower {
    public class TowerAddition : MonoBehaviour, IAddition {
        #region variable
        #region static
        /// <summary>
        /// Raised only after BuildTower has been called on a land that passed CanBuild, never on
        /// the failed or cancelled paths.
        /// </summary>
        public System.Action onBuildTower { get; set; }
        #endregion

        #region hidden
        private Tower_Control tower_Control;
        #endregion 

        #endregion

        #region main
        #region IAddition implement
        public void Action () {
            // CanBuild is checked again here because the setter stores lands that cannot accept
            // this tower type too, only without showing previews.
            if (iTowerLand != null&&iTowerLand.CanBuild (tower_Control.TypeTower)) {
                iTowerLand.ShowNextRanger (false);
                iTowerLand.ShowRanger (false);
                // Build delay is 1.8 seconds cut by the VIP percentage. For example, a
                // reduceTimeBuildTower of 20 gives 1.8 * 0.8 = 1.44 s, and 0 keeps the full 1.8 s.
                float delay = 1.8f * (1 - Vip.vipCurrent.reduceTimeBuildTower / 100f);
                iTowerLand.BuildTower (this.gameObject, delay);
                // Goes through the setter, so the land is detached and later drags or a Cancel no
                // longer touch the land just built on.
                iTowerLand = null;
                if (onBuildTower != null) {
                    onBuildTower ();
                }
            } else {
                // A failed drop plays pooled effect 0 where the object stands, then hides the
                // dragged object instead of building.
                GameObject effFastCreateTower = CallEffect.Call (0);
                effFastCreateTower.SetActive (true);
                effFastCreateTower.transform.position = transform.position;
                this.gameObject.SetActive (false);
            }
        }

        public void OnDrag () {
            // Tries a land directly under the drop point first.
            this.iTowerLand = StaticFunc.GetObjAtPosition<ITowerLand> (pos);
            if (this.iTowerLand == null) {
                // No land was hit, so it falls back to a tower standing there and takes that
                // tower's land. Dropping onto an existing tower therefore targets its slot.
                ITower towerAtPos = StaticFunc.GetObjAtPosition<ITower> (pos);
                if (towerAtPos != null) {
                    this.iTowerLand = towerAtPos.iTowerLand;
                }
            }
        }

        public void Cancel () {
            iTowerLand = null;
            this.gameObject.SetActive (false);
        }
        #endregion

        #region func
        private void Awake () {
            tower_Control = GetComponent<Tower_Control> ();
        }
        private ITowerLand iTL;
        /// <summary>
        /// The setter only acts when the land changes. It hides both previews on the old land, and
        /// shows this tower's range on the new land only if the land can build this type. The value
        /// is stored either way.
        /// </summary>
        private ITowerLand iTowerLand {
            get {
                return iTL;
            }
            set {
                if (iTL != value) {
                    if (iTL != null) {
                        iTL.ShowNextRanger (false);
                        iTL.ShowRanger (false);
                    }
                    if (value != null&&value.CanBuild (tower_Control.TypeTower)) {
                        value.nextRanger = this.tower_Control.towerData.ranger;
                        value.ShowNextRanger (true);
                        value.ShowRanger (true);
                    }

                    iTL = value;
                }
            }
        }

        /// <summary>
        /// The object lives under the UI camera, so its position goes to screen space through that
        /// camera and back to world space through the main camera before the lookup.
        /// </summary>
        private Vector2 pos {
            get {
                return CameraManager.GetCamera ("main").ScreenToWorldPoint (CameraManager.GetCamera ("ui").WorldToScreenPoint (this.transform.position));
            }
        }
      
        #endregion
        #endregion
    }
}
