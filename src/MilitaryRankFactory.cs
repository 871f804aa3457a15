/*
 * Holds one static list of fifteen ranks, where the rank at index n needs n + 2 stamps. Every
 * caller receives these same MilitaryRank objects, so stamps added through one holder are visible
 * to all.
 */
using System.Collections.Generic;

public class MilitaryRankFactory 
{
    public MilitaryRankFactory() {}

    // Rankings and stamps required for each one
    private static IList<MilitaryRank> MILITARY_RANKS = new List<MilitaryRank> {
        new MilitaryRank(0, "Rank0", 2),
        new MilitaryRank(1, "Rank1", 3),
        new MilitaryRank(2, "Rank2", 4),
        new MilitaryRank(3, "Rank3", 5),
        new MilitaryRank(4, "Rank4", 6),
        new MilitaryRank(5, "Rank5", 7),
        new MilitaryRank(6, "Rank6", 8),
        new MilitaryRank(7, "Rank7", 9),
        new MilitaryRank(8, "Rank8", 10),
        new MilitaryRank(9, "Rank9", 11),
        new MilitaryRank(10, "Rank10", 12),
        new MilitaryRank(11, "Rank11", 13),
        new MilitaryRank(12, "Rank12", 14),
        new MilitaryRank(13, "Rank13", 15),
        new MilitaryRank(14, "Rank14", 16)
    };

    public static IList<MilitaryRank> GetDefaultRanks()
    {
        return MILITARY_RANKS;
    }

    public static MilitaryRank GetRankByIndex(int index)
    {
        if (index >= MILITARY_RANKS.Count)
        {
            // Indexes past the end clamp to the last rank, so 20 returns Rank14; negative indexes
            // reach the list indexer unchanged.
            return MILITARY_RANKS[MILITARY_RANKS.Count - 1];
        }
        else
        {
            return MILITARY_RANKS[index];
        }
    }
}
