/*
 * Base action with a no-op Awake and Action, and IsAttacking always false. Subclasses override
 * these.
 */
using UnityEngine;
namespace tower {
    public class Tower_Action : MonoBehaviour {
        protected virtual void Awake () {

        }
        public virtual void Action () {

        }
        public virtual bool IsAttacking () {
            return false;
        }
    }
}
