/*
 * Sits over a MissionQueue and a RandomMissionDequeuer. It forwards game events and run resets to
 * the queue's current missions and hands completed ones back to the queue to accomplish. It also
 * refills from a random dequeue, preparing each drawn mission for a new cycle. CurrentMissions
 * reads through queue, so replacing queue changes it.
 */
using System.Collections.Generic;


namespace Missions
{
	public class MissionSet
	{
		public MissionQueue queue { get; set; }
		public IList<IMission> CurrentMissions
		{
			get { return queue.CurrentMissions; }
		}

		private RandomMissionDequeuer dequeuer;

		public MissionSet(MissionQueue queue, RandomMissionDequeuer dequeuer)
		{
			this.queue = queue;
			this.dequeuer = dequeuer;
		}

		public void OnEvent(BreakLooseEvent e)
		{
			// Events go to a snapshot of CurrentMissions, so a mission's handling can change the
			// queue's list without breaking this loop.
			List<IMission> missions = new List<IMission>();
			foreach (IMission mission in queue.CurrentMissions)
			{
				missions.Add(mission);
			}
			foreach (IMission mission in missions)
			{
				mission.ReceiveEventIfIncomplete(e);
			}
		}

		public void PrepareForNextRun()
		{
			foreach (IMission mission in queue.CurrentMissions)
			{
				mission.PrepareForNextRun();
			}
		}

		public bool ShouldPrepareForNextCycle()
		{
			return queue.AllMissionsAccomplished();
		}

		public void PrepareForNextCycle()
		{
			queue.QueueAllMissions();
		}

		public IList<IMission> DequeueRandomMissions(int rankIndex)
		{
			IList<IMission> dequeuedMissions = dequeuer.DequeueRandomMissions(rankIndex);
			foreach (IMission mission in dequeuedMissions)
			{
				mission.PrepareForNextCycle();
			}
			return dequeuedMissions;
		}

		public IList<IMission> GetCompletedCurrentMissions()
		{
			IList<IMission> completeds = new List<IMission>();
			foreach (IMission mission in queue.CurrentMissions)
			{
				// The cast needs every current mission to be a Mission, or it throws;
				// ForcedCompleted counts as done even when IsCompleted is false.
				if (mission.IsCompleted() || ((Mission)mission).ForcedCompleted)
				{
					completeds.Add(mission);
				}
			}
			return completeds;
		}

		public void AccomplishCompletedMissions()
		{
			// The completed list is built in full before any mission is accomplished, so
			// accomplishing one doesn't disturb the iteration.
			foreach (var mission in GetCompletedCurrentMissions())
			{
				queue.AccomplishMission(mission);
			}
		}
	}
}
