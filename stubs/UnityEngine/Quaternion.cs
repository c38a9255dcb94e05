// Stand-in for Unity's UnityEngine.Quaternion: a rotation; only the identity is used here.
namespace UnityEngine
{
	public struct Quaternion
	{
		public float w;

		public static Quaternion identity
		{
			get { return new Quaternion { w = 1 }; }
		}
	}
}
