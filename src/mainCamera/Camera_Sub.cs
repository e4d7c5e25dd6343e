/*
 * Static access point to the camera: Awake stores this component in Instance, and each method
 * forwards to Camera_Control on the same object.
 */
using UnityEngine;

namespace mainCamera
{
    public class Camera_Sub : MonoBehaviour
    {
        public static Camera_Sub Instance;
        public System.Action onStartZoom;

        private Camera_Control camera_Control;

        private void Awake()
        {
            // Each Awake overwrites Instance, so callers reach the camera that woke last, and only
            // after its Awake has run.
            Instance = this;

            camera_Control = GetComponent<Camera_Control>();
        }

        /// <summary>
        /// Each function is passed on to Camera_Control; GamePlay_GameState registers one that
        /// returns true only while playing.
        /// </summary>
        public void AddEventDragScreen(System.Func<bool> action)
        {
            camera_Control.AddEventDragScreen(action);
        }

        public Vector3 mousePosition { get { return camera_Control.mousePosition; } }

        public Camera cameraView { get { return camera_Control.cameraView; } }

        public void MoveScreenToMouse()
        {
            camera_Control.MoveScreenToMouse();
        }

        public void Vibrate(float time)
        {
            camera_Control.Vibrate(time);
        }

        public void SetPositionAnchorBounds(Bounds bounds)
        {
            camera_Control.SetPositionAnchorBounds(bounds);
        }

        public void SetColor(Color color)
        {
            camera_Control.SetColor(color);
        }
    }
}
