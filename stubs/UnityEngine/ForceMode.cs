// Stand-in for Unity's UnityEngine.ForceMode: how a force or torque is applied.
namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Acceleration = 5,
		Impulse = 1,
		VelocityChange = 2
	}
}
