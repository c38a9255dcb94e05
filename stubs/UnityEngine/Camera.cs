// Stand-in for Unity's UnityEngine.Camera: nothing is drawn; Camera.main is the first active camera.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return FindObjectOfType<Camera>(); }
		}
	}
}
