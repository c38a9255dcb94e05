// Stand-in for Unity's UnityEngine.UI.Text: a label's text, nothing drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
