/*
 * Tracks a player's progress through an ordered list of ranks. Stamps from completed missions fill
 * the current rank; once it is full and a next rank exists, the officer moves up and the rank just
 * left is emptied. Each mission's stamps are spent in a loop of StampCurrentRank calls, and every
 * step is recorded as a MissionStampingForRank. Rank positions come from IndexOf, which uses
 * MilitaryRank.Equals and so matches ranks by name.
 */
using System.Collections.Generic;
using UnityEngine;

public class MilitaryOfficer
{
    /// <summary>
    /// This is the same list object the caller passed in, and GetMilitaryRanks hands back that
    /// object itself.
    /// </summary>
    private IList<MilitaryRank> ranks;

    private MilitaryRank currentRank;

    /// <summary>
    /// Stampings generated in the last run
    /// </summary>
    private List<MissionStampingForRank> stampings;

    public MilitaryOfficer(IList<MilitaryRank> ranks, MilitaryRank currentRank) 
    {
        this.ranks = ranks;
        this.currentRank = currentRank;
    }

    public IList<MilitaryRank> GetMilitaryRanks()
    {
        return this.ranks;
    }
        
    public MilitaryRank GetMilitaryRank() 
    {
        return this.currentRank;
    }

    /// <summary>
    /// Gets the current rank zero-based index
    /// </summary>
    /// <returns>The rank index.</returns>
    public int GetRankIndex()
    {
        // Returns -1 when the current rank is not in the list.
        return ranks.IndexOf(currentRank);
    }
        
    /// <summary>
    /// Get the name of the current rank
    /// </summary>
    /// <returns>The name</returns>
    public string GetMilitaryRankName() 
    {
        return this.currentRank.Name;
    }

    public string GetNextMilitaryRankName()
    {
        MilitaryRank nextRank = GetNextRank();
        return nextRank != null ? nextRank.Name : string.Empty;
    }
        
    public IList<MissionStampingForRank> ReceiveStampsAndImproveRank(IList<IMission> completedMissions)
    {
        // The field is replaced on every call, so it holds only the stampings from the latest
        // call, and the returned list is that same object.
        this.stampings = new List<MissionStampingForRank>();
        foreach (IMission mission in completedMissions)
        {
            IList<MissionStampingForRank> stampsForMission = ReceiveStampsAndImproveRankForMission(mission);
            if (stampsForMission == null)
            {
                break; // cannot level up any more (last rank already achieve)
            }
            this.stampings.AddRange(stampsForMission);
        }
        return this.stampings;
    }

    private IList<MissionStampingForRank> ReceiveStampsAndImproveRankForMission(IMission mission)
    {
        int stampsLeft = mission.Stamps;
        List<MissionStampingForRank> stampsForMission = new List<MissionStampingForRank>();
        while (stampsLeft > 0)
        {
            MissionStampingForRank stamping = StampCurrentRank(mission, stampsLeft);
            if (stamping == null)
            {
                return null; // cannot level up any more
            }
            stampsForMission.Add(stamping);
            // Once the last rank is full, AddStamps adds nothing, and this break ends the loop;
            // without it stampsLeft would never drop.
            if (stamping.GetStampsAdded() == 0)
            {
                break;
            }
            // Example with ranks needing 2 and 3 stamps, both empty, and a 4-stamp mission: the
            // first step adds 2 and promotes, leaving 2; the second step adds 2 to the next rank,
            // and the loop ends with two stampings.
            stampsLeft = stampsLeft - stamping.GetStampsAdded();
        }
        return stampsForMission;
    }

    private MissionStampingForRank StampCurrentRank(IMission mission, int stamps)
    {
        int currentStampsBefore = currentRank.CurrentStamps;
        int stampsAdded = currentRank.AddStamps(stamps);
        if (this.currentRank.IsFullyStamped() && GetNextRank() != null)
        {
            MilitaryRank leveledUpFrom = currentRank;
            this.currentRank = GetNextRank();
            GA.API.Design.NewEvent("Player:LevelUp:" + this.currentRank.Name, 1f);
            // Stamps are cleared only after the promotion, and the stamping still records the rank
            // that was left and the count it had before.
            leveledUpFrom.RemoveAllStamps();
            return new MissionStampingForRank(mission, leveledUpFrom, currentStampsBefore, stampsAdded, this.currentRank); // if it has leveled up returns new rank
        }
        return new MissionStampingForRank(mission, currentRank, currentStampsBefore, stampsAdded); // did not level up
    }

    private MilitaryRank GetNextRank() 
    {
        // If the current rank is absent, IndexOf gives -1, and this yields the first rank.
        int nextIndex = ranks.IndexOf(currentRank) + 1;
        if (nextIndex < ranks.Count)
        {
            return ranks[nextIndex];
        }
        else
        {
            return null; // No next rank
        }
    }

    private MilitaryRank GetNextCyclicalRank()
    {
        MilitaryRank nextRank = GetNextRank();

        if (nextRank == null)
        {
            nextRank = ranks[0];
        }

        return nextRank;
    }
}
