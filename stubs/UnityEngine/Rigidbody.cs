// Stand-in for Unity's UnityEngine.Rigidbody: no simulation; a torque applied as an acceleration changes
// the angular velocity by torque × fixedDeltaTime (the body's rotation ignored), capped by maxAngularVelocity.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float maxAngularVelocity = 7;
		public Vector3 angularVelocity;

		public void AddRelativeTorque(Vector3 torque, ForceMode mode)
		{
			angularVelocity += torque * Time.fixedDeltaTime;
			Vector3 v = angularVelocity;
			float length = (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
			if (length > maxAngularVelocity)
				angularVelocity = v * (maxAngularVelocity / length);
		}
	}
}
