// Stand-in for Spine.Unity's SkeletonExtensions: sets a skeleton's or a slot's colour from a Unity Color.
using UnityEngine;

namespace Spine.Unity
{
    public static class SkeletonExtensions
    {
        public static void SetColor(this Skeleton skeleton, Color color)
        {
            skeleton.R = color.r;
            skeleton.G = color.g;
            skeleton.B = color.b;
            skeleton.A = color.a;
        }

        public static void SetColor(this Slot slot, Color color)
        {
            slot.R = color.r;
            slot.G = color.g;
            slot.B = color.b;
            slot.A = color.a;
        }
    }
}
