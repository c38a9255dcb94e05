// Stand-in for Unity's UnityEngine.UI.Toggle: an on/off switch.
namespace UnityEngine.UI
{
	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}
