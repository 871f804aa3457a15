using System.IO;
using UnityEngine;

namespace Database
{
	/// <summary>
	/// One binary record per key, kept in a file under Application.persistentDataPath. The record
	/// starts with an Int32 version; subclasses read and write what follows.
	/// </summary>
	public class PersistentObject
	{
		private string m_Key;
		protected BinaryReader reader;
		protected BinaryWriter writer;
		protected int version;

		/// <summary>
		/// Only stores the key: subclasses set up their fields first and then call Load.
		/// </summary>
		public PersistentObject(string key)
		{
			m_Key = key;
		}

		private string FilePath
		{
			get { return Application.persistentDataPath + "/" + m_Key + ".dat"; }
		}

		/// <summary>
		/// Leaves reader null when nothing is stored; otherwise reader stands after the version.
		/// </summary>
		public virtual void Load()
		{
			reader = null;
			if (!File.Exists(FilePath))
				return;
			reader = new BinaryReader(new MemoryStream(File.ReadAllBytes(FilePath)));
			version = reader.ReadInt32();
		}

		/// <summary>
		/// Opens a fresh writer and writes the version; SaveToDisc stores what follows.
		/// </summary>
		protected void Save(int version)
		{
			writer = new BinaryWriter(new MemoryStream());
			writer.Write(version);
		}

		/// <summary>
		/// Stores the written bytes under the key (flush: through to the disc) and drops the writer.
		/// </summary>
		protected void SaveToDisc(bool flush = true)
		{
			byte[] bytes = ((MemoryStream)writer.BaseStream).ToArray();
			using (FileStream file = new FileStream(FilePath, FileMode.Create))
			{
				file.Write(bytes, 0, bytes.Length);
				file.Flush(flush);
			}
			writer = null;
		}
	}
}
