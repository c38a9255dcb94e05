// Stand-in for Unity's UnityEngine.Collider2D: a 2D shape; contacts come from the host (Engine.Touch).
namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
	}
}
