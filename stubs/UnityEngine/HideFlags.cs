// Stand-in for Unity's UnityEngine.HideFlags.
namespace UnityEngine
{
	public enum HideFlags
	{
		HideInHierarchy = 1,
		DontSave = 52
	}
}
