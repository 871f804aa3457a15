/*
 * Keeps the friends' ranking list in memory and in the "FBRanking" record: Load replaces the list
 * with the stored entries, and Save writes a count followed by each friend's ID, name and score.
 * Add and Clear change only the in-memory list, so Save must follow them for the change to be
 * kept.
 */
using System.Collections.Generic;

namespace Database.Objects
{
	/// <summary>
	/// The friends' scores last received from the game server, saved under "FBRanking" by Save.
	/// </summary>
	public class FBRanking : PersistentObject
	{
		private List<FBFriend> m_Friends = new List<FBFriend>();

		public FBRanking() : base("FBRanking")
		{
			Load();
		}

		public override void Load()
		{
			// Cleared first, so a missing file leaves an empty list instead of the entries from
			// the last load.
			m_Friends.Clear();
			base.Load();
			if (reader == null)
				return;
			switch (version)
			{
				case 0:
					// Reads fields in the order Save writes them: the count, then ID, name and
					// score for each friend.
					for (int n = reader.ReadInt32(); n > 0; n--)
						m_Friends.Add(new FBFriend(reader.ReadString(), reader.ReadString(), reader.ReadString()));
					break;
			}
		}

		public void Save()
		{
			base.Save(0);
			writer.Write(m_Friends.Count);
			foreach (FBFriend friend in m_Friends)
			{
				writer.Write(friend.FacebookID);
				writer.Write(friend.Name);
				writer.Write(friend.Highscore);
			}
			SaveToDisc(true);
		}

		public void Add(FBFriend friend)
		{
			m_Friends.Add(friend);
		}

		public void Clear()
		{
			m_Friends.Clear();
		}

		public List<FBFriend> GetAll()
		{
			// Returns the live list, not a copy, so the caller's edits reach the next Save.
			return m_Friends;
		}
	}
}
