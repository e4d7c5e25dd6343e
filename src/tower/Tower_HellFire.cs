/*
 * Hell-fire feedback that bounces the tower. It raises the local position by 0.2 + 0.1 * index at
 * 3 units per second, then returns at 5. For example, index 2 rises 0.4, taking about 0.13 s up
 * and 0.08 s down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace tower {
    public class Tower_HellFire : MonoBehaviour {
        #region main

        #region func
        protected virtual void Awake () {

        }
        public virtual void HellFire (float timeHellFire, int index) {
            StartCoroutine (Bouncing (index));
        }

        private IEnumerator Bouncing (int index) {
            // The start point is captured at call time, and the coroutine runs until localPosition
            // equals it exactly.
            Vector3 start = this.transform.localPosition;
            Vector3 end = start + new Vector3 (0, 0.2f + index * 0.1f, 0);
            while (transform.localPosition != end) {
                transform.localPosition = Vector3.MoveTowards (transform.localPosition, end, 3f * Time.deltaTime);
                yield return null;
            }
            while (transform.localPosition != start) {
                transform.localPosition = Vector3.MoveTowards (transform.localPosition, start, 5f * Time.deltaTime);
                yield return null;
            }
        }
        #endregion

        #endregion
    }
}
