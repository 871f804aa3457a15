// Stand-in for UnityEngine's AudioSource and AudioListener: keep whether a sound plays and the global pause flag; no sound.
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		bool m_Playing;

		public void Play()
		{
			m_Playing = true;
		}
	}

	public sealed class AudioListener : Behaviour
	{
		public static bool pause;
	}
}
