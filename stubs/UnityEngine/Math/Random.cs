// Stand-in for Unity's Random: a seeded System.Random; int Range excludes max, float Range includes it.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random rng = new System.Random();

        public static void InitState(int seed) { rng = new System.Random(seed); }

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive > minInclusive) return rng.Next(minInclusive, maxExclusive);
            if (maxExclusive < minInclusive) return minInclusive - rng.Next(0, minInclusive - maxExclusive);
            return minInclusive;
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            float value = (float)(rng.Next() / (double)(int.MaxValue - 1));   // in [0, 1], both ends included
            return minInclusive + (maxInclusive - minInclusive) * value;
        }
    }
}
