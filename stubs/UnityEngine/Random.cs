// Stand-in for UnityEngine.Random: real randomness from System.Random.
namespace UnityEngine
{
    public static class Random
    {
        // 0 (inclusive) to 1 (exclusive).
        public static float value { get { return System.Random.Shared.NextSingle(); } }
        // max exclusive, as Unity's int overload.
        public static int Range(int min, int max) { return min >= max ? min : System.Random.Shared.Next(min, max); }
    }
}
