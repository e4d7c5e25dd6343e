/*
 * Gives other code one place to drive the camera by forwarding to the move, zoom, vibrate and
 * colour components on the same object, which it fetches in Awake. Input gating goes through
 * AddEventDragScreen.
 */
using UnityEngine;

namespace mainCamera
{
    public class Camera_Control : MonoBehaviour
    {
        Camera_Move camera_Move;
        Camera_Zoom camera_Zoom;
        Camera_Vibrate camera_Vibrate;
        Camera_SetColor camera_SetColor;
        void Awake()
        {
            camera_Move = GetComponent<Camera_Move>();
            camera_Zoom = GetComponent<Camera_Zoom>();
            camera_Vibrate = GetComponent<Camera_Vibrate>();
            camera_SetColor = GetComponent<Camera_SetColor>();
        }
        #region add event
        /// <summary>
        /// Registers the same predicate with both the scroll list and the zoom list, skipping a
        /// list that already holds it. In Camera_Zoom, zooming runs only while every predicate in
        /// its list returns true, so a predicate that returns false blocks pinch zoom.
        /// </summary>
        public void AddEventDragScreen(System.Func<bool> action)
        {
            if (!camera_Move.CanScrollMap.Contains(action))
            {
                camera_Move.CanScrollMap.Add(action);
            }
            if (!camera_Zoom.CanZoom.Contains(action))
            {
                camera_Zoom.CanZoom.Add(action);
            }
        }
        #endregion
        /// <summary>
        /// Converts the current mouse screen position to world space through the move component's
        /// camera.
        /// </summary>
        public Vector3 mousePosition { get => camera_Move.cameraView.ScreenToWorldPoint(Input.mousePosition); }
        public Camera cameraView { get => camera_Move.cameraView; }
        public void MoveScreenToMouse()
        {
            camera_Move.MoveScreenToMouse();
        }
        public Vector3 GetPosInMap(Vector3 position)
        {
            return camera_Move.GetPosInMap(position);
        }

        public void Vibrate(float time)
        {
            camera_Vibrate.Vibrate(time);
        }
        public void SetPositionAnchorBounds(Bounds bounds)
        {
            camera_Move.SetPositionAnchorBounds(bounds);
        }
        public void SetColor(Color color)
        {
            camera_SetColor.SetColor(color);
        }
    }
}
