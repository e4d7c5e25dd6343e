// Stand-in for Unity's Rigidbody2D: MovePosition moves the transform (keeping its z) at once.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public void MovePosition(Vector2 position)
        {
            transform.position = new Vector3(position.x, position.y, transform.position.z);
        }
    }
}
