/*
 * Places this object beside a target transform on a chosen side and keeps it there every frame and
 * on enable. Each time it picks a direction from the anchor, tests whether a point one full sprite
 * size plus the offset away on that side lies inside the main orthographic camera's view, and uses
 * the opposite side if not. The final position is half the sprite size plus the offset from the
 * target.
 */
using UnityEngine;
namespace showInfo
{
    public class FollowObj : MonoBehaviour
    {
        [SerializeField]
        private SpriteRenderer spriteRenderer;
        [SerializeField]
        private Anchor anchor;
        public Transform target;
        [SerializeField]
        private float offset = 1;
        /// <summary>
        /// Indexed by the anchor's integer value, so the Anchor values must run 0 to 3 in the order
        /// west, east, north, south.
        /// </summary>
        Vector2[] offsetsDirect = new Vector2[4]
        {
            new Vector2(-1,0), //west
            new Vector2(1,0), //east
            new Vector2(0,1), //north
            new Vector2(0,-1), //south
        };
        Camera cameraView => CameraManager.GetCamera("main");
        private float width { get => spriteRenderer.size.x;  }
        private float height { get => spriteRenderer.size.y; }
        private void OnEnable()
        {
            Follow();
        }
        private void Update()
        {
            Follow();
        }
        void Follow()
        {
            // With no target the object stays where it is.
            if (target)
            {
                Anchor anchor = this.anchor;
                Vector2 offsetDirect = offsetsDirect[(int)anchor];
              
                // Example: width 4, offset 1, anchor east. The test point is 5 to the right of the
                // target. If that point is off screen, the direction becomes west and the object
                // is placed 3 to the left.
                if(!InCamera(offsetDirect))
                {
                   offsetDirect *= -1;
                }    

                transform.position = target.position + new Vector3(offsetDirect.x * (width/2 + offset), offsetDirect.y * (height/2 + offset));    
            }
        }
        public void SetTarget(Transform target)
        {
            this.target = target;
            Follow();
        }
        bool InCamera(Vector2 offsetDirect)
        {
            // The test uses the full size rather than half, so the far edge of the panel is what
            // has to stay on screen.
            Vector3 pos = target.position + new Vector3(offsetDirect.x * (width + offset), offsetDirect.y * (height + offset));
            float sizeCamHeight = cameraView.orthographicSize;
            // Half the visible width comes from orthographicSize (half the height) times the
            // screen aspect. The 1f forces float division.
            float sizeCamWidth = sizeCamHeight * Screen.width * 1f / Screen.height;
            Vector3 posCam = cameraView.transform.position;
            return pos.x < posCam.x + sizeCamWidth && pos.x > posCam.x - sizeCamWidth && pos.y < posCam.y + sizeCamHeight && pos.y > posCam.y - sizeCamHeight;
        }
    }
}
