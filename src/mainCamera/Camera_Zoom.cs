/*
 * Handles pinch zoom for an orthographic camera in LateUpdate. Each frame it sums every touch's
 * world distance from the mouse position, divided by the current orthographic size. It records a
 * baseline whenever the number of touches changes, then eases the size toward a target computed
 * from that baseline. Zooming is skipped whenever any registered CanZoom predicate returns false.
 */
using System.Collections.Generic;
using UnityEngine;

namespace mainCamera
{
    public class Camera_Zoom : MonoBehaviour
    {
        [SerializeField] Camera cameraView;
        [SerializeField] ZoomSize zoomSize;
        [SerializeField] float zoomScale = 1f;
        public List<System.Func<bool>> CanZoom = new List<System.Func<bool>>();

        /// <summary>
        /// Starts at -1 so the first frame never matches a real touch count and always records a
        /// baseline.
        /// </summary>
        int touchCount = -1;
        float startSize, dPush;
        void Start()
        {
            // The largest size allowed is the size the camera starts with, so the player can only
            // zoom in from the starting view.
            zoomSize.max = cameraView.orthographicSize;
            CanZoom.Add(() => true);
        }
        void LateUpdate()
        {
            ZoomCamera();
        }
        bool canZoom
        {
            get
            {
                // FindIndex returns -1 when no predicate returns false, so this is true only if
                // all of them allow zooming.
                return CanZoom.FindIndex(x => !x()) == -1;
            }
        }
        void ZoomCamera()
        {
            if (!canZoom)
            {
                return;
            }
            Vector3 posCenter = GetPosCenter();

            float dCurrentMax = 0;
            float dCurrent;
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                dCurrent = Vector2.Distance(posCenter, GetPosTouch(touch)) / cameraView.orthographicSize;
                dCurrentMax += dCurrent;

            }
            // A finger was added or lifted, so the current size and spread become the new
            // reference and the jump in spread is not treated as a pinch.
            if (Input.touchCount != touchCount)
            {
                touchCount = Input.touchCount;
                startSize = cameraView.orthographicSize;
                dPush = dCurrentMax;
            }
            // With no touches the sum is 0, and returning here also keeps the ratio below from
            // dividing by zero.
            if (dCurrentMax == 0)
            {
                return;
            }
            // The target is startSize times the spread ratio, with zoomScale applied only to the
            // change. For example, startSize 10 and dPush 2 give 10 × 2/4 = 5 once the spread
            // reaches 4, a change of -5. With zoomScale 1 the target is 5, and with zoomScale 0.5
            // it is 7.5.
            float f = startSize * (dPush / dCurrentMax) - startSize;
            f *= zoomScale;
            f += startSize;

            f = Mathf.Min(f, zoomSize.max);
            f = Mathf.Max(f, zoomSize.min);
            // Moves only part of the way each frame, at a rate of 5 per second, so the zoom eases
            // toward the clamped target.
            cameraView.orthographicSize = Mathf.Lerp(cameraView.orthographicSize, f, Time.deltaTime * 5);
        }
        Vector3 GetPosTouch(Touch touch)
        {
            return cameraView.ScreenToWorldPoint(touch.position);
        }
        Vector3 GetPosCenter()
        {
            Vector3 posCenter = cameraView.ScreenToWorldPoint(Input.mousePosition);
            return posCenter;
        }
    }

    [System.Serializable]
    class ZoomSize
    {
        [HideInInspector]
        public float max;
        public int min;
    }
}
