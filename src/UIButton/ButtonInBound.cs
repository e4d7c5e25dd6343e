/*
 * Adds InBound to the rules of a ButtonEvent and a ButtonEffect on the same object. They then act
 * only while the object's x and y lie strictly inside boundRenderer's bounds, and z is ignored.
 */
using UnityEngine;
namespace UIButton
{
    public class ButtonInBound : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer boundRenderer;
        void Awake()
        {
            // Either component may be missing, and each one found gets the check.
            if (GetComponent<ButtonEvent>())
            {
                GetComponent<ButtonEvent>().rules += InBound;
            }
            if (GetComponent<ButtonEffect>())
            {
                GetComponent<ButtonEffect>().rules += InBound;
            }
        }
        private bool InBound()
        {
            Bounds b = boundRenderer.bounds;
            Vector3 pos = transform.position;
            return pos.x > b.center.x - b.extents.x && pos.x < b.center.x + b.extents.x
            && pos.y > b.center.y - b.extents.y && pos.y < b.center.y + b.extents.y;
        }

    }
}
