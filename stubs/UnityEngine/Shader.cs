// Stand-in for Unity's UnityEngine.Shader: nothing is drawn; Find knows only the shader names the host
// registered (see Engine.AddShader), and PropertyToID gives each property name its own number.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Shader : Object
	{
		private static Dictionary<string, int> ids = new Dictionary<string, int>();

		private Shader(string name)
		{
			this.name = name;
		}

		public static Shader Find(string name)
		{
			return Engine.shaders.Contains(name) ? new Shader(name) : null;
		}

		public static int PropertyToID(string name)
		{
			if (!ids.TryGetValue(name, out int id))
			{
				id = ids.Count + 1;
				ids[name] = id;
			}
			return id;
		}
	}
}
