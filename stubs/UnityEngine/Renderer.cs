// Stand-in for Unity's UnityEngine.Renderer: nothing is drawn; reading material gives the renderer its
// own copy of the assigned material, made on the first read.
namespace UnityEngine
{
	public class Renderer : Component
	{
		private Material assigned;
		private bool instanced;

		public Material material
		{
			get
			{
				if (!instanced && assigned != null)
				{
					assigned = new Material(assigned);
					instanced = true;
				}
				return assigned;
			}
			set
			{
				assigned = value;
				instanced = false;
			}
		}

		// A copy made by Instantiate reads its own material copy too.
		internal override void Reset()
		{
			base.Reset();
			instanced = false;
		}
	}
}
