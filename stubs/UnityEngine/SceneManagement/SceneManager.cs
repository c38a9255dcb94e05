// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager: a load takes effect at the end of the
// frame (see Engine), the active scene's name and the number of scenes the host has.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static int sceneCountInBuildSettings
		{
			get { return Engine.sceneCount; }
		}

		public static void LoadScene(string sceneName)
		{
			Engine.pendingScene = sceneName;
		}

		public static Scene GetActiveScene()
		{
			return new Scene { name = Engine.activeScene };
		}
	}
}
