// Stand-in for UnityEngine's ParticleSystem: holds whether it plays and its speed, emits nothing.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool m_Playing;

		public float playbackSpeed = 1f;

		public void Play()
		{
			m_Playing = true;
		}

		public void Stop()
		{
			m_Playing = false;
		}
	}
}
