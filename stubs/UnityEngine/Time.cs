// Stands in for Unity's Time and Random: Unity is not on these machines.
namespace UnityEngine
{
	public static class Time
	{
		// The player sets it before each frame.
		public static float deltaTime { get; set; }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static void InitState (int seed)
		{
			random = new System.Random (seed);
		}

		// An int from min up to, not including, max.
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}
}
