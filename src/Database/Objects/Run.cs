/*
 * Holds one play session's record (start and end timestamps, distance, coins, zombie kills,
 * per-combo kill counts and military rank), turns it into a score and reads or writes it in a
 * versioned binary layout. Save writes a version number followed by the fields, and Load reads
 * them back in the same order. SetEnd must run before Save, because BinaryWriter.Write throws on a
 * null string and endTime stays null until then.
 */
using System;
using UnityEngine;
using System.IO;
using System.Linq;

namespace Database.Objects
{
	public class Run
	{
		/// <summary>
		/// Both are text in "yyyy-MM-dd HH:mm:ss" form, so two runs started within the same second
		/// get equal startTime values.
		/// </summary>
		public string startTime, endTime;
		public int distance, coins, zombies;
		private MilitaryRank m_Rank;
		/// <summary>
		/// Holds one slot fewer than ZombieKillerTitle has names, and slot i lines up with
		/// ZOMBIE_COMBOS_BONUS[i] in GetScore.
		/// </summary>
		public int[] zombiesCombo = new int[Enum.GetNames(typeof(ZombieKillerTitle)).Length-1];
		/// <summary>
		/// Save does not write this flag, so every run read back from disc starts with it false.
		/// </summary>
		public bool scheduled;

		public Run(DateTime start, MilitaryRank rank)
		{
			startTime = FromDateToString(start);
			distance = 0;
			coins = 0; zombies = 0;
			zombiesCombo = Enumerable.ToArray(Enumerable.Repeat(0, zombiesCombo.Length));
			m_Rank = rank;
		}

		/// <summary>
		/// The field initialiser sizes zombiesCombo before Load runs, so Load can copy that length.
		/// </summary>
		public Run(BinaryReader reader)
		{
			Load(reader);
		}

		public MilitaryRank Rank
		{
			set { m_Rank = value; }
			get { return m_Rank; }
		}

		public void Load(BinaryReader reader)
		{
			// The layout starts with a version number. For any version other than 0 nothing more
			// is read, and the fields keep their defaults.
			int version = reader.ReadInt32();
			switch (version)
			{
				case 0:
					startTime = reader.ReadString();
					endTime = reader.ReadString();
					distance = reader.ReadInt32();
					coins = reader.ReadInt32();
					zombies = reader.ReadInt32();
					// The array is zeroed first so that slots past the stored count read as 0.
					zombiesCombo = Enumerable.ToArray(Enumerable.Repeat(0, zombiesCombo.Length));
					int n_combos = reader.ReadInt32();
					for (int i = 0; i < n_combos; i++)
					{
						zombiesCombo[i] = reader.ReadInt32();
					}
					// The rank is stored as its ID and rebuilt through the factory.
					m_Rank = MilitaryRankFactory.GetRankByIndex(reader.ReadInt32());
					break;
				default:
					break;
			}
		}

		public void Save(BinaryWriter writer)
		{
			// Writes version 0 first, then the fields in exactly the order Load's case 0 reads
			// them.
			writer.Write(0);
			writer.Write(startTime);
			writer.Write(endTime);
			writer.Write(distance);
			writer.Write(coins);
			writer.Write(zombies);
			writer.Write(zombiesCombo.Length);
			for (int i = 0; i < zombiesCombo.Length; i++)
			{
				writer.Write(zombiesCombo[i]);
			}
			writer.Write(m_Rank.ID);
		}

		public void SetEnd(DateTime end)
		{
			endTime = FromDateToString(end);
		}

		public void SetDistance(float distance)
		{
			// Rounds down, so 12.9 becomes 12 and -0.5 becomes -1.
			this.distance = (int)Math.Floor(distance);
		}

		public int GetDistance()
		{
			return distance;
		}

		public int GetScore()
		{
			float bonus = 0;
			int n_combos = Enum.GetNames(typeof(ZombieKillerTitle)).Length-1;
			for (int i = 0; i < n_combos; i++)
			{
				bonus += zombiesCombo[i]*Constants.ZOMBIE_COMBOS_BONUS[i];
			}
			// For example, with distance 100, two kills in slot 0, a bonus of 5 for that slot and
			// a multiplier of 1.5 for the rank, the result is floor((100 + 10) * 1.5) = 165.
			return Mathf.FloorToInt((distance+bonus)*Constants.RANK_MULTIPLIER[m_Rank.ID]);
		}

		private string FromDateToString (DateTime date)
		{
			return date.ToString("yyyy-MM-dd HH:mm:ss");
		}

		public override string ToString ()
		{
			return string.Format ("[Run: startTime={0}, endTime={1}, distance={2}, coins={3},  scheduled={4}]", startTime, endTime, distance,coins, scheduled);
		}
	}
}
