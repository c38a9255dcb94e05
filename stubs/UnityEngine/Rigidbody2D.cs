// Stand-in for Unity's UnityEngine.Rigidbody2D: no simulation; only its body type.
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public RigidbodyType2D bodyType;
	}
}
