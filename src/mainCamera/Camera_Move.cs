/*
 * Pans an orthographic camera by dragging, keeps its view inside a serialized bounds box, and
 * coasts after release. LateUpdate runs ScrollMap each frame; a press starts a drag only when
 * every predicate in CanScrollMap allows it and the pointer is not over a layerBlock collider seen
 * by the UI camera. StopMove stops all coroutines, so a new press or smooth move cancels any
 * coasting or move in progress. Active toggles the component, which halts LateUpdate but not
 * coroutines already running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace mainCamera
{
    public class Camera_Move : MonoBehaviour
    {
        public static Camera_Move Instance;
         
        public List<Func<bool>> CanScrollMap = new List<Func<bool>>();

        [SerializeField] LayerMask layerBlock = 0;
        public Camera cameraView;
        Vector3 position;
        Vector3 pushPosition;
        Vector3 screenPosInBound;
        Vector3 screenPos;
        Vector3 screenPosOld;
        Vector3 direction;
        int touchCount;
        bool holdMap;

        [SerializeField]
        Bounds bounds;

        float speedMoveAdd;
        float speedMoveScreenToMouse = 5;
        float friction = 0.1f;

        void Awake()
        {
            Instance = this;
        }
        void Start()
        {
            CanScrollMap.Add(() => true);
        }

        void LateUpdate()
        {
            ScrollMap();
        }

        Vector3 mousePosition
        {
            get
            {
                return GetMousePosition(cameraView);
            }
        }

        Vector3 GetMousePosition(Camera cameraView)
        {
            return cameraView.ScreenToWorldPoint(Input.mousePosition);
        }

        public bool Active
        {
            set
            {
                enabled = value;
            }
        } 

        void ScrollMap()
        {
            position = mousePosition;
            position.z = transform.position.z;
            if (canScrollMap)
            {
                // A drag also restarts when the number of touches changes, re-anchoring it as
                // fingers are added or lifted.
                if (Input.GetMouseButtonDown(0) || Input.touchCount > 0 && Input.touchCount != touchCount)
                {
                    if (!StaticFunc.HasCollider(GetMousePosition(CameraManager.GetCamera("ui")), layerBlock))
                    {
                        touchCount = Input.touchCount;
                        holdMap = true;
                        pushPosition = position;
                        StopMove();
                    }
                }
            }
            if (Input.GetMouseButton(0) && holdMap)
            {
                position = mousePosition;
                position.z = transform.position.z;
                // The camera moves by the press point minus the current pointer point, so the
                // grabbed spot stays under the pointer: pressing at x=2 and dragging to x=3 moves
                // the camera 1 unit left.
                screenPos = transform.position - position + pushPosition;
                screenPosInBound = GetPosInMap(screenPos);
                direction = screenPosInBound - screenPosOld;
                screenPosOld = screenPosInBound;
                // When clamping changed an axis, the press point on that axis moves to the
                // pointer, so reversing the drag responds at once instead of first working off the
                // overshoot.
                if (screenPos.x != screenPosInBound.x)
                {
                    pushPosition.x = position.x; 
                } 
                if (screenPos.y != screenPosInBound.y)
                {
                    pushPosition.y = position.y;
                } 
                transform.position = screenPosInBound;
            }
            if (Input.GetMouseButtonUp(0) && holdMap)
            {
                holdMap = false;
                // direction holds the clamped movement of the last drag frame, which MoveAdd turns
                // into coasting.
                StartCoroutine(MoveAdd(direction));
            }
        }

        public void MoveScreenToMouse()
        { 
            Vector3 pos1 = mousePosition;
            if (!PosInCamera(pos1))
            {
                pos1.z = transform.position.z;
                Vector3 direction2 = pos1 - transform.position;
                transform.position = GetPosInMap(transform.position + direction2.normalized * speedMoveScreenToMouse * Time.deltaTime);
            }
        }

        public void SetPositionAnchorBounds(Bounds bounds)
        {
            SetSmoothPosition(GetPosCameraAnchorBounds(bounds));
        }

        void SetSmoothPosition(Vector3 position)
        {
            position.z = transform.position.z;
            position = GetPosInMap(position);
            StopMove();
            StartCoroutine(SetSmoothPositionControl(position));
        }

        IEnumerator SetSmoothPositionControl(Vector3 position)
        {
            // Speed starts at 0 and grows by 10 units per second every second, so the move
            // accelerates until it lands exactly on the target.
            float speed = 0f;
            while (transform.position != position)
            {
                transform.position = Vector3.MoveTowards(transform.position, position, speed * Time.deltaTime);
                speed += Time.deltaTime * 10;
                yield return null; 
            }
        }

        bool canScrollMap
        {
            get
            {
                // True only when no predicate returns false; evaluation stops at the first false.
                return CanScrollMap.FindIndex(x => !x()) == -1;
            }
        }

        /// <summary>
        /// Clamps a position so the view, half-height orthographicSize and half-width that times
        /// the screen aspect, stays inside bounds: with centre y 0, extent 10 and size 4, y is held
        /// in [-6, 6]. If the view is larger than bounds, the lower or left check runs last and
        /// wins.
        /// </summary>
        public Vector3 GetPosInMap(Vector3 position)
        {
            if (position.y + cameraView.orthographicSize > (bounds.center.y + bounds.extents.y))
            {
                position.y = bounds.center.y + bounds.extents.y - cameraView.orthographicSize;
            }
            if (position.y - cameraView.orthographicSize < (bounds.center.y - bounds.extents.y))
            {
                position.y = bounds.center.y - bounds.extents.y + cameraView.orthographicSize;
            }
            float size = Screen.width * 1f / Screen.height;
            if (position.x + cameraView.orthographicSize * size > (bounds.center.x + bounds.extents.x))
            {
                position.x = bounds.center.x + bounds.extents.x - cameraView.orthographicSize * size;
            }
            if (position.x - cameraView.orthographicSize * size < (bounds.center.x - bounds.extents.x))
            {
                position.x = bounds.center.x - bounds.extents.x + cameraView.orthographicSize * size;
            }
            return position;
        }

        bool PosInCamera(Vector3 pos)
        {
            Vector3 position = transform.position;
            // The point counts as inside when within 90 percent of the view's half-height and
            // half-width.
            float value = cameraView.orthographicSize * 0.9f;
            return Mathf.Abs(pos.y - position.y) < value && Mathf.Abs(pos.x - position.x) < value * Screen.width * 1f / Screen.height;
        }

        /// <summary>
        /// Shifts the camera as little as needed to bring the whole box into view; when the box is
        /// larger than the view, the right or top check runs last, so that edge is shown.
        /// </summary>
        Vector3 GetPosCameraAnchorBounds(Bounds bounds)
        {
            Vector3 pos = transform.position;
            Vector2 size = Vector2.zero;
            size.y = cameraView.orthographicSize;
            size.x = size.y * Screen.width * 1f / Screen.height;
            if (bounds.center.x - bounds.extents.x < pos.x - size.x)
            {
                pos.x = bounds.center.x - bounds.extents.x + size.x;
            }
            if (bounds.center.x + bounds.extents.x > pos.x + size.x)
            {
                pos.x = bounds.center.x + bounds.extents.x - size.x;
            }
            if (bounds.center.y - bounds.extents.y < pos.y - size.y)
            {
                pos.y = bounds.center.y - bounds.extents.y + size.y;
            }
            if (bounds.center.y + bounds.extents.y > pos.y + size.y)
            {
                pos.y = bounds.center.y + bounds.extents.y - size.y;
            }
            return pos;
        }
      
        IEnumerator MoveAdd(Vector3 direction)
        {
            // Speed starts at 1 and is divided by 1.1 each frame, so 25 steps run before it drops
            // below 0.1, and the camera coasts about 10 times the last drag step.
            speedMoveAdd = 1;
            while (speedMoveAdd > 0.1f)
            {
                transform.position = GetPosInMap(transform.position + direction * speedMoveAdd);
                speedMoveAdd /= (1 + friction);
                yield return null;
            }
        }

        void StopMove()
        {
            StopAllCoroutines();
        }
    }
}
