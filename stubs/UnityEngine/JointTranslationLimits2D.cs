// Stand-in for Unity's UnityEngine.JointTranslationLimits2D: how far a slider joint may move.
namespace UnityEngine
{
	public struct JointTranslationLimits2D
	{
		public float min;
		public float max;
	}
}
