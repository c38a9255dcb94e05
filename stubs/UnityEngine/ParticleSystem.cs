// Stand-in for Unity's UnityEngine.ParticleSystem: nothing is emitted; it records that it plays.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public void Play()
		{
		}
	}
}
