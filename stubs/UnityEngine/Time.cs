// Stand-in for Unity's UnityEngine.Time: game time, advanced by the engine's frames (see Engine).
namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
	}
}
