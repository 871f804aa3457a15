/*
 * Moves randomly chosen queued missions that fit a rank out of a MissionQueue, one at a time. It
 * stops when the queue refuses more or no fitting mission remains. At the last default rank,
 * stamps are budgeted against the rank's remaining stamps before a mission is handed out.
 */
using System;
using System.Collections.Generic;


namespace Missions
{
	public class RandomMissionDequeuer
	{
		private MissionQueue queue;
		private Random random;

		public RandomMissionDequeuer(MissionQueue queue, Random random)
		{
			this.queue = queue;
			this.random = random;
		}

		public IList<IMission> DequeueRandomMissions(int rankIndex)
		{
			IList<IMission> dequeued = new List<IMission>();
			while (queue.CanDequeue())
			{
				var mission = DequeueRandomMission(rankIndex);
				if (mission != null)
				{
					dequeued.Add(mission);
				}
				else
				{
					// A null result means no suitable mission or no stamp budget left; without the
					// break the loop would keep asking while CanDequeue stays true.
					break;
				}
			}
			return dequeued;
		}

		private IMission DequeueRandomMission(int rankIndex)
		{
			IMission mission = GetRandomQueuedMission(rankIndex);
			if (mission == null) return null;

			queue.DequeueMission(mission);
			return mission;
		}

		private IMission GetRandomQueuedMission(int rankIndex)
		{
			List<IMission> missions = GetSuitableMissionsForMilitaryRank(rankIndex);
			if (missions.Count == 0)
			{
				return null;
			}

			// Random.Next(count) yields an index from 0 to count minus one, so any suitable
			// mission can be drawn.
			var randomIndex = random.Next(missions.Count);
			var randomMission = missions[randomIndex];

			int defaultRankCount = MilitaryRankFactory.GetDefaultRanks().Count;
			if (rankIndex == (defaultRankCount - 1))
			{
				int totalMissionsStamp = 0;
				foreach (IMission mission in BaseData.missionEngine.CurrentMissions)
				{
					totalMissionsStamp += mission.Stamps;
				}

				// Example: the rank has 10 remaining stamps and current missions hold 3 and 4,
				// leaving 3; a drawn mission worth 5 is cut to 3, while a budget of 0 or less
				// returns null.
				int remainingStamps = MilitaryRankFactory.GetRankByIndex(rankIndex).GetRemainingStamps() - totalMissionsStamp;
				if (remainingStamps <= 0)
				{
					return null; 
				}
				else 
				{
					if (randomMission.Stamps > remainingStamps)
					{
						randomMission.Stamps = remainingStamps;
					}
				}
			}

			return randomMission;
		}

		private List<IMission> GetSuitableMissionsForMilitaryRank(int rankIndex)
		{
			List<IMission> suitables = new List<IMission>();
			foreach (IMission mission in queue.QueuedMissions)
			{
				if (mission.IsAppropriateForRank(rankIndex))
				{
					suitables.Add(mission);
				}
			}
			return suitables;
		}
	}
}
