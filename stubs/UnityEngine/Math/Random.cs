// Stand-in for Unity's UnityEngine.Random, with the members the scripts use.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		// A number in [0, 1], both ends included.
		public static float value { get { return rng.Next(0x1000001) / 16777216f; } }

		// A number in [min, max), or min when the two are equal.
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			if (min < max) return rng.Next(min, max);
			return rng.Next(max + 1, min + 1);
		}

		// A number in [min, max], both ends included.
		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		// A point inside (or on) the circle of radius 1, evenly spread.
		public static Vector2 insideUnitCircle
		{
			get
			{
				double r = Math.Sqrt(value);
				double t = rng.NextDouble() * 2.0 * Math.PI;
				return new Vector2((float)(r * Math.Cos(t)), (float)(r * Math.Sin(t)));
			}
		}

		// A point inside (or on) the sphere of radius 1, evenly spread.
		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (p.sqrMagnitude <= 1f) return p;
				}
			}
		}
	}
}
