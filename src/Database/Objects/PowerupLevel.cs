namespace Database.Objects
{
	/// <summary>
	/// Upgrade level of each power-up (0 pistols, 1 magnet, 2 skyrunner, 3 drink), starting at 1,
	/// saved under "PowerupLevel" by every change.
	/// </summary>
	public class PowerupLevel : PersistentObject
	{
		private int[] m_Levels = { 1, 1, 1, 1 };

		public PowerupLevel() : base("PowerupLevel")
		{
			Load();
		}

		public override void Load()
		{
			base.Load();
			if (reader == null)
				return;
			switch (version)
			{
				case 0:
					for (int i = 0; i < m_Levels.Length; i++)
						m_Levels[i] = reader.ReadInt32();
					break;
			}
		}

		private void Save()
		{
			base.Save(0);
			foreach (int level in m_Levels)
				writer.Write(level);
			SaveToDisc(true);
		}

		public int GetLevel(int powerupId)
		{
			return m_Levels[powerupId];
		}

		public void SetLevel(int powerupId, int level)
		{
			m_Levels[powerupId] = level;
			Save();
		}
	}
}
