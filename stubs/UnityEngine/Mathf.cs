// Stand-in for UnityEngine.Mathf (Unity 5.x float maths helpers).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Holds only a few of Unity's Mathf members, so code calling any others will not compile
	/// against this stub.
	/// </summary>
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = (float)(Math.PI / 180.0);

		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int value) { return Math.Abs(value); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		// Unity rounds halves to even.
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static float Min(float a, float b) { return a < b ? a : b; }

		public static float Clamp01(float value) { return value < 0f ? 0f : (value > 1f ? 1f : value); }

		// Clamped; t >= 1 gives exactly b.
		public static float Lerp(float a, float b, float t)
		{
			t = Clamp01(t);
			if (t >= 1f) return b;
			return a + (b - a) * t;
		}
	}
}
