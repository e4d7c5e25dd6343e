/*
 * Flies the object along points from Bezier.GetListPositionCurve, through positionMediate to the
 * end Transform, one point per frame. It raises the SpriteRenderer's alpha from 0.5 as it goes,
 * closes the last gap with MoveTowards, then calls onEnd and deactivates itself. Move starts the
 * coroutine, and a SpriteRenderer must sit on the same object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace BE
{
    public class EffectMove : MonoBehaviour
    {
        public Action onEnd;
        public void Move(Vector3 positionMediate, Transform end, float speed)
        {
            StartCoroutine(MoveControl(positionMediate, end, speed));

        }
        IEnumerator MoveControl(Vector3 positionMediate, Transform end, float speed)
        {
            // The curve's points are fixed here. The closing loop reads end.position again, so a
            // target that moved meanwhile is still reached.
            Vector3[] positions = new Vector3[] { transform.position, positionMediate, end.transform.position };
            // The step is one frame's travel at the start, so the number of points, and therefore
            // the flight length in frames, depends on the frame rate at that moment.
            List<Vector3> listPointMove = Bezier.GetListPositionCurve(positions, speed * Time.deltaTime);
            // Alpha grows by 1/Count per point, e.g. by 0.1 per frame for 10 points, starting from
            // 0.5.
            float jumpAlpha = 1.0f / listPointMove.Count;
            SpriteRenderer render = GetComponent<SpriteRenderer>();
            float A = 0.5f;
            for (int i = 0; i < listPointMove.Count; i++)
            {
                render.color = new Color(1, 1, 1, A);
                A += jumpAlpha;

                transform.position = listPointMove[i];
                yield return null;
            }
            // MoveTowards lands exactly on the target once within reach, so Unity's approximate
            // Vector3 inequality ends this loop.
            while (transform.position != end.position)
            {
                transform.position = Vector3.MoveTowards(transform.position, end.position, speed * 5 * Time.deltaTime);
                yield return null;
            }
            if (onEnd != null)
            {
                onEnd();
            }
            // onEnd runs before deactivation, so a handler still sees the object at the end
            // position.
            gameObject.SetActive(false);

        }

    }
}
