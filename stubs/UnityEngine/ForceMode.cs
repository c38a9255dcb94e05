// Stand-in for Unity's UnityEngine.ForceMode: how a force or torque is applied.
namespace UnityEngine
{
	public enum ForceMode
	{
		Acceleration = 5
	}
}
