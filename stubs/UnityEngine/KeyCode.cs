// Stand-in for Unity's UnityEngine.KeyCode: the arrow keys the wheel uses, with Unity's values.
namespace UnityEngine
{
	public enum KeyCode
	{
		UpArrow = 273,
		DownArrow = 274
	}
}
