// Stand-in for Unity's UnityEngine.Rigidbody: no simulation; a torque changes the angular velocity
// (mass and inertia 1, the body's rotation ignored), capped by maxAngularVelocity.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float maxAngularVelocity = 7;
		public Vector3 angularVelocity;

		public void AddRelativeTorque(Vector3 torque, ForceMode mode)
		{
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration)
				torque = torque * Time.fixedDeltaTime;
			angularVelocity += torque;
			Vector3 v = angularVelocity;
			float length = (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
			if (length > maxAngularVelocity)
				angularVelocity = v * (maxAngularVelocity / length);
		}
	}
}
