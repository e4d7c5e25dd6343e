using System;
using System.Collections;
using UnityEngine;

namespace ValnoTec
{
    /// <summary>
    /// Drag-scrolled view along x. A press starts a drag only while condition returns true; the
    /// content follows the finger as seen through the main camera. On release after a move it
    /// glides so the nearest item sits at the centre (content local x = -item local x), then
    /// reports that local position to onLookCenter.
    /// </summary>
    public class ScrollView : MonoBehaviour
    {
        public Func<bool> condition;
        public Action<Vector3> onLookCenter;

        // items are children of content, one per page.
        [SerializeField] private Transform content;
        [SerializeField] private Transform[] items;
        [SerializeField] private float speed = 5;

        private bool hold, moved;
        private Vector3 pushPosition;
        private Vector3 pushContentPosition;
        private Coroutine moveControl;

        private Vector3 mousePosition
        {
            get => Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }

        private void Update()
        {
            if (Input.GetMouseButtonDown(0) && (condition == null || condition()))
            {
                hold = true;
                moved = false;
                pushPosition = mousePosition;
                pushContentPosition = content.position;
            }
            if (hold && Input.GetMouseButton(0))
            {
                float deltaX = mousePosition.x - pushPosition.x;
                // A press without a move leaves a running glide alone, so taps do not stop it.
                if (deltaX != 0 && !moved)
                {
                    moved = true;
                    StopMove();
                }
                if (moved)
                {
                    content.position = pushContentPosition + new Vector3(deltaX, 0, 0);
                }
            }
            if (hold && Input.GetMouseButtonUp(0))
            {
                hold = false;
                if (moved)
                {
                    MoveToPosition(CenterPosition(), speed, 0);
                }
            }
        }

        /// <summary>
        /// The content local position that centres the item nearest the centre now.
        /// </summary>
        private Vector3 CenterPosition()
        {
            Vector3 pos = content.localPosition;
            Transform nearest = items[0];
            for (int i = 1; i < items.Length; i++)
            {
                if (Mathf.Abs(items[i].localPosition.x + pos.x) < Mathf.Abs(nearest.localPosition.x + pos.x))
                {
                    nearest = items[i];
                }
            }
            pos.x = -nearest.localPosition.x;
            return pos;
        }

        /// <summary>
        /// After delay seconds the content eases toward localPos (a speed share of the distance
        /// left per second), lands on it exactly and reports it.
        /// </summary>
        public void MoveToPosition(Vector3 localPos, float speed, float delay)
        {
            StopMove();
            moveControl = StartCoroutine(MoveControl(localPos, speed, delay));
        }

        private void StopMove()
        {
            if (moveControl != null)
            {
                StopCoroutine(moveControl);
                moveControl = null;
            }
        }

        private IEnumerator MoveControl(Vector3 localPos, float speed, float delay)
        {
            yield return new WaitForSeconds(delay);

            while (Vector3.Distance(content.localPosition, localPos) > 0.01f)
            {
                content.localPosition = Vector3.Lerp(content.localPosition, localPos, speed * Time.deltaTime);
                yield return null;
            }
            content.localPosition = localPos;
            moveControl = null;

            if (onLookCenter != null)
            {
                onLookCenter(localPos);
            }
        }
    }
}
