// Stand-in for Unity's UnityEngine.SliderJoint2D: a joint along a line, not simulated; its settings.
namespace UnityEngine
{
	public class SliderJoint2D : Joint2D
	{
		public Vector2 connectedAnchor;
		public JointTranslationLimits2D limits;
		public JointMotor2D motor;
	}
}
