/*
 * Holds shared settings for next-wave markers in a static `Instance` set in Awake. Awake also
 * scales the vertical extent of the bounds by how the screen's aspect differs from the reference
 * `width_height`. In the editor, gizmos draw the box outline.
 */
using UnityEngine;

namespace buttonNextWave
{
    public class NextWaveSettings : MonoBehaviour
    {
        [SerializeField] private Vector2 width_height = Vector2.zero;

        public Bounds bounds;
        public Camera cameraView;
        public Camera cameraUI;
        public LayerMask layerUI;
        public float timeFilled;
        public float timeLife;
        public System.Action onOff;

        public static NextWaveSettings Instance;

        private void Awake()
        {
            Instance = this;
            // For example, a reference of 1080x1920 on a 1440x3200 screen gives 0.5625 × 2.222 =
            // 1.25, so the box grows 25% taller.
            float hwRatio = width_height.x / width_height.y * Screen.height * 1f / Screen.width;
            Vector3 extents = bounds.extents;
            extents.y *= hwRatio;
            bounds.extents = extents;
        }

        private void OnDrawGizmos()
        {
            // The four corners are joined in order to outline the bounds in the scene view.
            Vector3 topLeft = bounds.center + new Vector3(-bounds.extents.x, -bounds.extents.y);
            Vector3 topRight = bounds.center + new Vector3(-bounds.extents.x, bounds.extents.y);
            Vector3 bottomRight = bounds.center + new Vector3(bounds.extents.x, bounds.extents.y);
            Vector3 bottomLeft = bounds.center + new Vector3(bounds.extents.x, -bounds.extents.y);

            Gizmos.DrawLine(topLeft, topRight);
            Gizmos.DrawLine(topRight, bottomRight);
            Gizmos.DrawLine(bottomRight, bottomLeft);
            Gizmos.DrawLine(bottomLeft, topLeft);
        }
    }
}
