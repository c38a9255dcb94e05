// Stand-in for Unity's UnityEngine.SceneManagement.Scene: a scene by its name.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}
}
