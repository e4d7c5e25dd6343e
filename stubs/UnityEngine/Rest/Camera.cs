// Stand-in for Unity's Camera: an orthographic camera looking down +z from its transform's position (rotation ignored), filling the whole Screen.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float NearClipPlane = 0.3f;

        [SerializeField] private float m_OrthographicSize = 5f;
        [SerializeField] private float m_Depth;
        [SerializeField] private Color m_BackGroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);

        public float orthographicSize { get => m_OrthographicSize; set => m_OrthographicSize = value; }
        public float depth => m_Depth;
        public Color backgroundColor { get => m_BackGroundColor; set => m_BackGroundColor = value; }
        public float aspect => (float)Screen.width / Screen.height;

        // The first enabled camera on an active object tagged "MainCamera", in creation order.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.AllLive)
                {
                    if (!go.activeInHierarchy || !go.CompareTag("MainCamera")) continue;
                    foreach (Camera cam in go.GetComponents<Camera>())
                    {
                        if (cam.enabled) return cam;
                    }
                }
                return null;
            }
        }

        // Screen pixels (0,0 bottom left) to world; z of the result is the camera's z plus position.z.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float halfHeight = orthographicSize, halfWidth = orthographicSize * aspect;
            return new Vector3(
                c.x + (position.x / Screen.width * 2f - 1f) * halfWidth,
                c.y + (position.y / Screen.height * 2f - 1f) * halfHeight,
                c.z + position.z);
        }

        // World to screen pixels; z is the distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float halfHeight = orthographicSize, halfWidth = orthographicSize * aspect;
            return new Vector3(
                ((position.x - c.x) / halfWidth + 1f) / 2f * Screen.width,
                ((position.y - c.y) / halfHeight + 1f) / 2f * Screen.height,
                position.z - c.z);
        }

        // Starts on the near clip plane and points along the view direction (+z).
        public Ray ScreenPointToRay(Vector3 pos)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(pos.x, pos.y, NearClipPlane)), new Vector3(0f, 0f, 1f));
        }
    }
}
