// Stand-in for Unity's UnityEngine.FixedJoint2D: a joint that holds two bodies together, not simulated.
namespace UnityEngine
{
	public class FixedJoint2D : Joint2D
	{
	}
}
