// Stand-in for Unity's UnityEngine.RigidbodyType2D: whether physics moves a 2D body.
namespace UnityEngine
{
	public enum RigidbodyType2D
	{
		Dynamic = 0,
		Static = 2
	}
}
