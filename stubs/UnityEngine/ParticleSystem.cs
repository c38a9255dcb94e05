// Stand-in for Unity's UnityEngine.ParticleSystem: nothing is emitted and Play does nothing.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public void Play()
		{
		}
	}
}
