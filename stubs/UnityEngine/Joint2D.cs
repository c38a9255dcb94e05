// Stand-in for Unity's UnityEngine.Joint2D: a 2D joint, not simulated; the body it is connected to.
namespace UnityEngine
{
	public class Joint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
	}
}
