// Stand-in for Unity's UnityEngine.Resources: loads the assets the host registered by path (see
// Engine.AddResource); a folder gives every asset under it in registration order.
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			return Engine.resources.TryGetValue(path, out Object asset) ? asset : null;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			return Engine.resources.Where(p => p.Key.StartsWith(path + "/")).Select(p => p.Value).OfType<T>().ToArray();
		}
	}
}
