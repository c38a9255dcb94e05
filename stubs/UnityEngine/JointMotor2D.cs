// Stand-in for Unity's UnityEngine.JointMotor2D: the motor of a 2D joint.
namespace UnityEngine
{
	public struct JointMotor2D
	{
		public float motorSpeed;
	}
}
