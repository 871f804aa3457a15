namespace Database.Objects
{
	/// <summary>
	/// The player's settings and records, saved under "PlayerConfig" by every setter.
	/// </summary>
	public class PlayerConfig : PersistentObject
	{
		private string m_Language = "English";
		private int m_InstallationID;
		private int m_HighScore;
		private string m_FacebookID = "";
		private int m_Character;
		private bool m_TutorialFinished;
		private bool m_InTutorial;
		private bool m_SoundFxEnabled = true;
		private bool m_MusicEnabled = true;
		private bool m_IsRightHand = true;

		public PlayerConfig() : base("PlayerConfig")
		{
			Load();
		}

		/// <summary>
		/// Also applied to Localization at once, so a choice in Settings shows without a restart.
		/// </summary>
		public string Language
		{
			get { return m_Language; }
			set { m_Language = value; Localization.language = value; Save(); }
		}

		/// <summary>
		/// 0 until the game server registers this installation.
		/// </summary>
		public int InstallationID
		{
			get { return m_InstallationID; }
			set { m_InstallationID = value; Save(); }
		}

		/// <summary>
		/// Keeps the higher score: a score that beats the stored one raises BaseData.HasNewHighScore.
		/// </summary>
		public int HighScore
		{
			get { return m_HighScore; }
			set
			{
				if (value > m_HighScore)
				{
					m_HighScore = value;
					BaseData.HasNewHighScore = true;
					Save();
				}
			}
		}

		public string FacebookID
		{
			get { return m_FacebookID; }
			set { m_FacebookID = value; Save(); }
		}

		public int Character
		{
			get { return m_Character; }
		}

		public bool TutorialFinished
		{
			get { return m_TutorialFinished; }
			set { m_TutorialFinished = value; Save(); }
		}

		public bool InTutorial
		{
			get { return m_InTutorial; }
			set { m_InTutorial = value; Save(); }
		}

		public bool SoundFxEnabled
		{
			get { return m_SoundFxEnabled; }
			set { m_SoundFxEnabled = value; Save(); }
		}

		public bool MusicEnabled
		{
			get { return m_MusicEnabled; }
			set { m_MusicEnabled = value; Save(); }
		}

		public bool IsRightHand
		{
			get { return m_IsRightHand; }
			set { m_IsRightHand = value; Save(); }
		}

		public override void Load()
		{
			base.Load();
			if (reader == null)
				return;
			switch (version)
			{
				case 0:
					m_Language = reader.ReadString();
					m_InstallationID = reader.ReadInt32();
					m_HighScore = reader.ReadInt32();
					m_FacebookID = reader.ReadString();
					m_Character = reader.ReadInt32();
					m_TutorialFinished = reader.ReadBoolean();
					m_InTutorial = reader.ReadBoolean();
					m_SoundFxEnabled = reader.ReadBoolean();
					m_MusicEnabled = reader.ReadBoolean();
					m_IsRightHand = reader.ReadBoolean();
					break;
			}
		}

		public void Save()
		{
			base.Save(0);
			writer.Write(m_Language);
			writer.Write(m_InstallationID);
			writer.Write(m_HighScore);
			writer.Write(m_FacebookID);
			writer.Write(m_Character);
			writer.Write(m_TutorialFinished);
			writer.Write(m_InTutorial);
			writer.Write(m_SoundFxEnabled);
			writer.Write(m_MusicEnabled);
			writer.Write(m_IsRightHand);
			SaveToDisc(true);
		}

		/// <summary>
		/// Writes the whole record, as Save does.
		/// </summary>
		public void SaveToDisc()
		{
			Save();
		}
	}
}
