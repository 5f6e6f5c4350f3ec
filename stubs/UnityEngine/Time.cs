// Stand-in for the game engine's clock: each frame lasts frameLength seconds, scaled by timeScale.
namespace UnityEngine
{
	public static class Time
	{
		public const float frameLength = 0.05f;
		public static float time;
		public static float timeScale = 1f;
		public static float realtimeSinceStartup;
		public static float deltaTime { get { return frameLength * timeScale; } }

		internal static void Advance()
		{
			time += deltaTime;
			realtimeSinceStartup += frameLength;
		}

		internal static void Reset()
		{
			time = 0;
			timeScale = 1f;
		}
	}
}
