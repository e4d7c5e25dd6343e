// Stand-in for Unity's Sprite: the art is missing, so a sprite is a blank placeholder known by its name.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }
}
