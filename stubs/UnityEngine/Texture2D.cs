// Stand-in for UnityEngine's Texture and Texture2D: an image's size and its encoded bytes, no pixels.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public sealed class Texture2D : Texture
	{
		byte[] m_Bytes;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		// Keeps the bytes; a PNG header gives the new size (other formats keep the size).
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length == 0)
				return false;
			m_Bytes = data;
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
			{
				width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
				height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			}
			return true;
		}

		public byte[] EncodeToPNG()
		{
			return m_Bytes == null ? new byte[0] : m_Bytes;
		}
	}
}
