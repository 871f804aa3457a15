using System;
using System.Collections.Generic;
using UnityEngine;
using Util;
using Subsystems.Advertisement;

namespace Database.Objects
{
	/// <summary>
	/// Coins, energy drinks, owned accessories and the daily-event state, saved under "Inventory"
	/// whenever they change through a method here.
	/// </summary>
	public class Inventory : PersistentObject
	{
		private int m_Coins;
		private int m_InstantRages;
		private List<int> m_Items = new List<int>();
		private bool m_TempDoubleCoins;

		public DateTime DailyChallengesReset { get; set; }
		public List<DailyEventsReward> DailyChallengesRewards = new List<DailyEventsReward>();
		public float m_DailyChallengesElapsedTime;
		public List<DailyEventsReward> DailyRewards = new List<DailyEventsReward>();
		public DateTime m_DailyRewardsLastReceived;
		public int m_DailyRewardsSequence;

		public Inventory() : base("Inventory")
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
					m_Coins = reader.ReadInt32();
					m_InstantRages = reader.ReadInt32();
					m_Items.Clear();
					for (int n = reader.ReadInt32(); n > 0; n--)
						m_Items.Add(reader.ReadInt32());
					DailyChallengesReset = DateTime.FromBinary(reader.ReadInt64());
					ReadRewards(DailyChallengesRewards);
					m_DailyChallengesElapsedTime = reader.ReadSingle();
					ReadRewards(DailyRewards);
					m_DailyRewardsLastReceived = DateTime.FromBinary(reader.ReadInt64());
					m_DailyRewardsSequence = reader.ReadInt32();
					break;
			}
		}

		public void Save()
		{
			base.Save(0);
			writer.Write(m_Coins);
			writer.Write(m_InstantRages);
			writer.Write(m_Items.Count);
			foreach (int item in m_Items)
				writer.Write(item);
			writer.Write(DailyChallengesReset.ToBinary());
			WriteRewards(DailyChallengesRewards);
			writer.Write(m_DailyChallengesElapsedTime);
			WriteRewards(DailyRewards);
			writer.Write(m_DailyRewardsLastReceived.ToBinary());
			writer.Write(m_DailyRewardsSequence);
			SaveToDisc(true);
		}

		private void ReadRewards(List<DailyEventsReward> rewards)
		{
			rewards.Clear();
			for (int n = reader.ReadInt32(); n > 0; n--)
			{
				DailyEventsReward r = new DailyEventsReward(reader.ReadInt32(), reader.ReadInt32(), (RewardType)reader.ReadInt32(), reader.ReadInt32(), (RewardType)reader.ReadInt32(), reader.ReadInt32());
				r.m_Received = reader.ReadBoolean();
				rewards.Add(r);
			}
		}

		private void WriteRewards(List<DailyEventsReward> rewards)
		{
			writer.Write(rewards.Count);
			foreach (DailyEventsReward r in rewards)
			{
				writer.Write(r.m_ID);
				writer.Write(r.m_Time);
				writer.Write((int)r.m_Reward1);
				writer.Write(r.m_Amount1);
				writer.Write((int)r.m_Reward2);
				writer.Write(r.m_Amount2);
				writer.Write(r.m_Received);
			}
		}

		public int GetCoins()
		{
			return m_Coins;
		}

		public void CreditCoins(int amount)
		{
			m_Coins += amount;
			Save();
		}

		/// <summary>
		/// Refused when short. A spend counts for the spend-coins missions; when missions then have
		/// stamps to give, the mission-complete screen opens and continues to `from`; with None (a
		/// mission skip) the stamps wait for the next run's end.
		/// </summary>
		public bool DebitCoins(int amount, MissionCompleteContinueCallback from)
		{
			if (m_Coins < amount)
				return false;
			m_Coins -= amount;
			Save();
			InstanceEvents.PushEvent(InstanceEvents.coinSpentEvent.Setup(amount));
			if (from != MissionCompleteContinueCallback.None && BaseData.missionEngine.HasStampsToReceive())
			{
				Game game = Game.GetGame();
				game.guiController.OpenMissionCompletePanel(BaseData.missionEngine.UpdateRankAndMissionSet(), game.GetRun(), from);
			}
			return true;
		}

		public int GetInstantRages()
		{
			return m_InstantRages;
		}

		public void CreditInstantRage(int amount)
		{
			m_InstantRages += amount;
			Save();
		}

		public bool DebitInstantRage(int amount)
		{
			if (m_InstantRages < amount)
				return false;
			m_InstantRages -= amount;
			Save();
			return true;
		}

		public bool HasItem(int accessoryId)
		{
			return m_Items.Contains(accessoryId);
		}

		public void GiveItem(int accessoryId)
		{
			if (!m_Items.Contains(accessoryId))
				m_Items.Add(accessoryId);
			Save();
		}

		/// <summary>
		/// The double-coins item bought, or the free double coins running.
		/// </summary>
		public bool HasDoubleCoins()
		{
			return m_TempDoubleCoins || Unibiller.GetPurchaseCount(Unibiller.GetPurchasableItemById("com.breakloose.doublecoins")) > 0;
		}

		/// <summary>
		/// The free double coins claimed in the shop run until the offer's last day, 19 April 2015
		/// (the cell's "UNTIL ABR 19"). Called at the claim and at each run start, so a run keeps
		/// what it started with.
		/// </summary>
		public void TempCoin()
		{
			m_TempDoubleCoins = PlayerPrefs.GetInt("ClaimFreeDoubleCoins", 1) == 0
				&& int.Parse(DateTime.UtcNow.ToString("yyyyMMdd")) <= 20150419;
		}
	}
}
