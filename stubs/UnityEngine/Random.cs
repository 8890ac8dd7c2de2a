// Stand-in for Unity's Random: only what src/ uses, backed by System.Random (seeded by InitState).
namespace UnityEngine
{
    public static class Random
    {
        internal static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // From 0 to 1, both included.
        public static float value
        {
            get { return (float)(generator.Next(0, (1 << 24) + 1) / (double)(1 << 24)); }
        }

        // From min to max, both included.
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }

        // From min included to max excluded; min when they are equal. As in Unity, a max below
        // min gives a number in (max, min].
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive < maxExclusive)
            {
                return generator.Next(minInclusive, maxExclusive);
            }
            if (minInclusive > maxExclusive)
            {
                return generator.Next(maxExclusive + 1, minInclusive + 1);
            }
            return minInclusive;
        }
    }
}
