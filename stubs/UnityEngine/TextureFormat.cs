// Stand-in for Unity's UnityEngine.TextureFormat: how a texture keeps its pixels, with Unity's values.
namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3
	}
}
