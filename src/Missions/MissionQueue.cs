/*
 * Tracks mission progress in three lists: current, queued and accomplished. Missions move from
 * queued to current via DequeueMission, from current to accomplished via AccomplishMission, and
 * back to queued via QueueAllMissions. Save writes only the current and accomplished missions,
 * each as its type's full name followed by the mission's own data. Load reads them back in that
 * order and rebuilds the queue from every factory entry whose ID is neither current nor
 * accomplished.
 */
using System.Collections.Generic;
using Database;
using System;

namespace Missions
{
    public class MissionQueue : PersistentObject
    {
        private const int MAXIMUM_NUMBER_OF_CURRENT_MISSIONS = 3;
		private List<IMission> currentMissions;
        private List<IMission> queuedMissions;
        private List<IMission> accomplishedMissions;

        public MissionQueue() : base("MISSION_QUEUE")
        {
            currentMissions = new List<IMission>();
            queuedMissions = new List <IMission>();
            accomplishedMissions = new List<IMission>();
            // Load clears and refills the lists, so they must exist first; with no saved data all
            // three stay empty.
            Load();
        }

        public MissionQueue(List<IMission> currentMissions, List<IMission> queuedMissions, List<IMission> accomplishedMissions ) : base("MISSION_QUEUE")
        {
            this.currentMissions = currentMissions;
            this.queuedMissions = queuedMissions;
            this.accomplishedMissions = accomplishedMissions;
        }

        public IList<IMission> CurrentMissions
        {
            get
            {
                return currentMissions;
            }
        }

        public IList<IMission> QueuedMissions
        {
            get
            {
                return queuedMissions;
            }
        }

        public IList<IMission> AccomplishedMissions
        {
            get
            {
                return accomplishedMissions;
            }
        }

        public static MissionQueue InstanceWithQueuedMissionsFromFactory()
        {
            List<IMission> queuedMissions = new List<IMission>();
            List<IMission> missionsFromFactory = MissionFactory.GetDefaultMissions();
            List<IMission> accomplishedMissions = new List<IMission>();
            // Arguments are positional as current, queued, accomplished. The empty list becomes
            // current and the factory's shared list itself becomes queued.
            return new MissionQueue(queuedMissions, missionsFromFactory, accomplishedMissions);
        }

		public void AccomplishMission(IMission mission)
		{
			// List.Remove just returns false when the mission is absent, and the Add still runs,
			// so the mission is recorded as accomplished either way.
			currentMissions.Remove (mission);
			accomplishedMissions.Add (mission);
		}

        public void DequeueMission(IMission mission)
        {
            // The cap of three current missions is not checked here; call CanDequeue first.
            queuedMissions.Remove(mission);
            currentMissions.Add(mission);
        }

        public void QueueAllMissions()
        {
            // Current missions, then accomplished ones, go to the end of the queue in their
            // present order.
            queuedMissions.AddRange(currentMissions);
            queuedMissions.AddRange(accomplishedMissions);

            currentMissions.Clear();
            accomplishedMissions.Clear();
        }

        public bool CanDequeue()
        {
            return HasQueuedMissions() && HasSpaceToDequeue();
        }

        private bool HasQueuedMissions()
        {
            return queuedMissions.Count > 0;
        }

        private bool HasSpaceToDequeue()
        {
            return currentMissions.Count < MAXIMUM_NUMBER_OF_CURRENT_MISSIONS;
        }

        public bool AllMissionsAccomplished()
        {
            // Accomplished missions are not consulted, so a queue with all three lists empty also
            // reports true.
            return NoMoreCurrentMissions() && NoMoreQueuedMissions();
        }

        public bool NoMoreCurrentMissions()
        {
            return currentMissions.Count == 0;
        }

        public bool NoMoreQueuedMissions()
        {
            return queuedMissions.Count == 0;
        }

        public bool IsEmpty()
        {
            return currentMissions.Count == 0 && queuedMissions.Count == 0 && accomplishedMissions.Count == 0;
        }

        public void Save()
        {
            // The 0 passed here matches the only case in Load's version switch.
            base.Save(0);
            writer.Write(currentMissions.Count);
            // The foreach cast throws InvalidCastException for an IMission that does not derive
            // from Mission.
            foreach (Mission currentMission in currentMissions)
            {
                writer.Write(currentMission.GetType().FullName);
                currentMission.Save(writer);
            }

            // Queued missions are never written, because Load derives them from the factory.
            writer.Write(accomplishedMissions.Count);
            foreach (Mission accomplishedMission in accomplishedMissions)
            {
                writer.Write(accomplishedMission.GetType().FullName);
                accomplishedMission.Save(writer);
            }
            SaveToDisc(true);
        }

        public override void Load()
        {
            // Clearing first means a missing save or an unknown version leaves these lists empty
            // rather than stale.
            currentMissions.Clear();
            accomplishedMissions.Clear();
            base.Load();
            if (reader == null)
            {
                return;
            }
            switch(version)
            {
                case 0:
                    int missionCount = reader.ReadInt32();
                    for (int i = 0; i < missionCount; i++)
                    {
                        // Type.GetType with only a full name searches the calling assembly and the
                        // core library and returns null otherwise, which makes CreateInstance
                        // throw. Each mission class needs a constructor taking the reader.
                        Mission mission = (Mission)Activator.CreateInstance(Type.GetType(reader.ReadString()), reader);
                        currentMissions.Add(mission);
                    }

                    missionCount = reader.ReadInt32();
                    for (int i = 0; i < missionCount; i++)
                    {
                        Mission mission = (Mission)Activator.CreateInstance(Type.GetType(reader.ReadString()), reader);
                        accomplishedMissions.Add(mission);
                    }

                    List<IMission> usedMissions = new List<IMission>();
                    usedMissions.AddRange(currentMissions);
                    usedMissions.AddRange(accomplishedMissions);

                    queuedMissions.Clear();
                    // For example, with IDs 1, 16 and 31 current and ID 35 accomplished, 139 of
                    // the 143 factory entries are queued in factory order. These are the factory's
                    // own objects, while current and accomplished hold fresh ones built from the
                    // reader.
                    foreach (Mission mission in MissionFactory.GetDefaultMissions())
                    {
                        Mission m = mission;
                        if (usedMissions.Find(usedMission => usedMission.ID == m.ID) != null)
                        {
                            continue;
                        }
                        queuedMissions.Add(mission);
                    }
                break;
            }
        }
    }
}
