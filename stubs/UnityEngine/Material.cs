// Stand-in for Unity's UnityEngine.Material: nothing is drawn; it keeps the float properties set on it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		private Dictionary<int, float> floats = new Dictionary<int, float>();

		public Material(Shader shader)
		{
		}

		public Material(Material source)
		{
			name = source.name;
			floats = new Dictionary<int, float>(source.floats);
		}

		public void SetFloat(int nameID, float value)
		{
			floats[nameID] = value;
		}

		public float GetFloat(int nameID)
		{
			return floats.TryGetValue(nameID, out float value) ? value : 0;
		}
	}
}
