// Stand-in for Unity's UnityEngine.Mathf: the helpers the scripts use.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public static int Abs(int value)
		{
			return Math.Abs(value);
		}

		public static int Min(int a, int b)
		{
			return Math.Min(a, b);
		}

		public static float Clamp(float value, float min, float max)
		{
			return Math.Clamp(value, min, max);
		}
	}
}
