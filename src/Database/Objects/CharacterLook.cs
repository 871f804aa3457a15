namespace Database.Objects
{
	/// <summary>
	/// The accessories worn, saved under "CharacterLook" by every change. A part never chosen reads
	/// as the character's default from Constants, which loads after this is created.
	/// </summary>
	public class CharacterLook : PersistentObject
	{
		private int m_Character;
		private int[] m_Parts = { -1, -1, -1 };

		public CharacterLook(int character) : base("CharacterLook")
		{
			m_Character = character;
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
					for (int i = 0; i < m_Parts.Length; i++)
						m_Parts[i] = reader.ReadInt32();
					break;
			}
		}

		private void Save()
		{
			base.Save(0);
			foreach (int part in m_Parts)
				writer.Write(part);
			SaveToDisc(true);
		}

		private int GetPart(int type)
		{
			return m_Parts[type] < 0 ? BaseData.GetDefaultPart(m_Character, type) : m_Parts[type];
		}

		private void SetPart(int type, int accessoryId)
		{
			m_Parts[type] = accessoryId;
			Save();
		}

		public int GetHead() { return GetPart(0); }
		public int GetTorso() { return GetPart(1); }
		public int GetLegs() { return GetPart(2); }

		public void SetHead(int accessoryId) { SetPart(0, accessoryId); }
		public void SetTorso(int accessoryId) { SetPart(1, accessoryId); }
		public void SetLegs(int accessoryId) { SetPart(2, accessoryId); }

		public bool IsEquiped(int accessoryId)
		{
			return GetHead() == accessoryId || GetTorso() == accessoryId || GetLegs() == accessoryId;
		}
	}
}
