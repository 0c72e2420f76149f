// Stand-in for UnityEngine.Random (Unity 5.x random numbers).
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random rng = new System.Random();

		// A float in [0, 1], both ends included.
		public static float value { get { return rng.Next(0, 0x1000001) / (float)0x1000000; } }

		// min inclusive, max inclusive.
		public static float Range(float min, float max) { return min + (max - min) * value; }

		// min inclusive, max exclusive; returns min when max <= min.
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}
}
