// Stand-in for Unity's Vector2Int: a pair of ints.
namespace UnityEngine
{
    public struct Vector2Int
    {
        public Vector2Int(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public int x { get; }
        public int y { get; }
    }
}
