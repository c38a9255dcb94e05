// Stand-in for Unity's UnityEngine.Application: the platform (settable by the host), the frame rate,
// opening links (printed) and the folder for saved data ("gamedata" in the working directory).
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate = -1;

		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

		public static string persistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "gamedata");

		public static void OpenURL(string url)
		{
			Debug.Log("Application::OpenURL " + url);
		}
	}
}
