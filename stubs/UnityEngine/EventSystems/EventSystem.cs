// Stand-in for Unity's UnityEngine.EventSystems.EventSystem: the current event system and whether the
// pointer is over UI (the host says so with Engine.Click).
namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		internal static bool pointerOverUI;

		public static EventSystem current { get; set; }

		private void Awake()
		{
			current = this;
		}

		public bool IsPointerOverGameObject(int pointerId)
		{
			return pointerOverUI;
		}
	}
}
