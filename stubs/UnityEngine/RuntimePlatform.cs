// Stand-in for Unity's UnityEngine.RuntimePlatform: where the game runs, with Unity's values.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}
}
