// Stand-in for spine-csharp's Slot: a named attachment slot of a skeleton; only its colour is kept.
namespace Spine
{
    public class Slot
    {
        public float R { get; set; } = 1;
        public float G { get; set; } = 1;
        public float B { get; set; } = 1;
        public float A { get; set; } = 1;
    }
}
