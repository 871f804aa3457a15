// Stand-in for UnityEngine's Texture and Texture2D: an image's encoded bytes, no pixels.
namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public sealed class Texture2D : Texture
	{
		byte[] m_Bytes;

		public Texture2D(int width, int height)
		{
		}

		// Keeps the bytes.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length == 0)
				return false;
			m_Bytes = data;
			return true;
		}

		public byte[] EncodeToPNG()
		{
			return m_Bytes == null ? new byte[0] : m_Bytes;
		}
	}
}
