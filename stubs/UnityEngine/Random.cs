// Stand-in for Unity's UnityEngine.Random: random numbers from a fixed seed, so runs repeat.
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random random = new System.Random(3);

		public static float Range(float minInclusive, float maxInclusive)
		{
			return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
		}

		// The max is excluded; with max <= min it gives min.
		public static int Range(int minInclusive, int maxExclusive)
		{
			return maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
		}
	}
}
