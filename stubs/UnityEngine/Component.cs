// Stand-in for Unity's UnityEngine.Component: a part of a GameObject.
namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual void Reset()
		{
			destroyed = false;
		}

		/// <summary>
		/// Removed at once, whereas Unity removes destroyed components later in the frame.
		/// </summary>
		internal override void OnDestroyed()
		{
			base.OnDestroyed();
			gameObject.components.Remove(this);
		}
	}
}
