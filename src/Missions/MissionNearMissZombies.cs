/*
 * Counts zombies the player passes after they reacted to the player's approach. Reacting zombies
 * are collected as candidates, and a kill removes its zombie. Each DistanceTravelledEvent counts
 * and drops every candidate the player has moved beyond.
 */
using System.Collections.Generic;
using System.IO;
using Core;
using Subsystems.Roads;


namespace Missions
{
	public class MissionNearMissZombies : MissionThatCountsEvents
	{
		private const float OFFSET_Z_TO_PASS_BY = 2f;

		private List<Zombie> reactedZombies;

		public MissionNearMissZombies(int times)
			: base(times)
		{
		}
		public MissionNearMissZombies(BinaryReader reader) : base(reader) {}
		protected override string m_Description { get { return GetType().Name; } }

		protected override void Reset()
		{
			base.Reset();
			reactedZombies = new List<Zombie>();
		}

		private List<Zombie> GetReactedZombies()
		{
			// The reader constructor doesn't create the list, so every access goes through this
			// lazy getter.
			if (reactedZombies == null) reactedZombies = new List<Zombie>();
			return reactedZombies;
		}

		public override void OnEvent(BreakLooseEvent e)
		{
			if (e is ZombieReactedOnPlayerApproach)
			{
				var ze = (ZombieReactedOnPlayerApproach) e;
				AddCandidateZombie(ze.GetZombie());
			}
			else if (e is ZombieKilledEvent)
			{
				var ze = (ZombieKilledEvent) e;
				RemoveCandidateZombie(ze.GetZombie());
			}
			else if (e is DistanceTravelledEvent)
			{
				CheckIfPlayerPassedByReactedZombies(Game.GetGame().player);
			}
		}

		private void AddCandidateZombie(Zombie reactedZombie)
		{
			GetReactedZombies().Add(reactedZombie);
		}

		private void RemoveCandidateZombie(Zombie deadZombie)
		{
			foreach (var zombie in GetReactedZombies())
			{
				if (zombie == deadZombie)
				{
					GetReactedZombies().Remove(zombie);
					// Breaking right after Remove stops the loop before the changed list's
					// enumerator is advanced, which would throw.
					break;
				}
			}
		}

		private void CheckIfPlayerPassedByReactedZombies(BreakLoosePlayer player)
		{
			var toDelete = new List<Zombie>();
			foreach (var zombie in GetReactedZombies())
			{
				// Passed means more than 2 units ahead in Z; e.g. a zombie at Z 100 counts once
				// the player's Z exceeds 102.
				if (player.GetZ() > zombie.GetZ() + OFFSET_Z_TO_PASS_BY)
				{
					toDelete.Add(zombie);
				}
			}
			// Removal happens in a second loop because changing the list inside the first foreach
			// would throw.
			foreach (var zombie in toDelete)
			{
				GetReactedZombies().Remove(zombie);
				IncreaseEventCounter();
			}
		}
	}
}
