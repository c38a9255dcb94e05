// Stand-in for Unity's UnityEngine.UI.Button: whether it can be pressed, its image and its click listeners.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public Image image
		{
			get { return GetComponent<Image>(); }
		}

		// A copy made by Instantiate gets its own event with the same listeners.
		internal override void Reset()
		{
			base.Reset();
			var copy = new ButtonClickedEvent();
			copy.listeners.AddRange(onClick.listeners);
			onClick = copy;
		}

		public class ButtonClickedEvent : UnityEvent
		{
		}
	}
}
