// Stand-in for UnityEngine's Random: pseudo-random numbers (int Range excludes max, float Range includes it).
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Random = new System.Random();

		public static int Range(int min, int max)
		{
			if (min == max)
				return min;
			return min < max ? s_Random.Next(min, max) : s_Random.Next(max + 1, min + 1);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)(s_Random.Next(0, 0x1000001) / (double)0x1000000);
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.sqrMagnitude <= 1f)
						return v;
				}
			}
		}
	}
}
