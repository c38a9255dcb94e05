// Stand-in for Unity's UnityEngine.UI.Image: the sprite a UI image shows, nothing drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
