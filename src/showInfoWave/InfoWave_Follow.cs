/*
 * Keeps the panel beside a target and re-anchors it every frame.
 */
using UnityEngine;

namespace showInfoWave
{
    public class InfoWave_Follow : MonoBehaviour
    {
        [SerializeField] private Transform posCam;
        private Transform target;
        private Vector3 offset;
        public void Follow(Transform target)
        {
            this.target = target;
            Anchor();
        }
        void Update()
        {
            Anchor();
        }
        void Anchor()
        {
            if(target)
                transform.position = GetPositionFollow(target.position);
        }
        Vector3 GetPositionFollow( Vector3 posTarget)
        {
            // The panel goes 4 units right when the target is left of posCam, otherwise 4 units
            // left. The y and z offsets stay at their initial zero.
            offset.x = posTarget.x < posCam.position.x ? 4 : -4    ;
            Vector3 fixBound = posTarget + offset;
            return fixBound;
        }
    }
}
