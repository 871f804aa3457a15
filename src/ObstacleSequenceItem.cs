/*
 * Holds two static lookup tables for obstacle placement: a catalogue of named block sequences,
 * each tagged Easy, Medium, Hard or Rest, and a per-type configuration of a chance and a minimum
 * count. GetRandomByType shuffles the whole catalogue, keeps entries of the requested type and
 * returns the first, so each listed entry of that type is equally likely. GetRestConfigByType
 * returns the configuration for a type. Both methods hand out the shared static objects
 * themselves, so a change made through a setter or to a Blocks array is seen by every later
 * lookup.
 */
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// Plain data holder tying a sequence type to a float chance and an int minimum count; the
/// constructor takes them in the order type, chance, minimum and stores them exactly as given, with
/// no range check.
/// </summary>
public class SequenceRestConfig {
	private ObstacleSequenceType m_SequenceType;
	private float m_Chance;
	private int m_MinSequences;

	public SequenceRestConfig(ObstacleSequenceType type, float chance, int min) {
		m_SequenceType = type;
		m_Chance = chance;
		m_MinSequences = min;
	}

	/// <summary>
	/// Read-write; the table entries are shared, so setting this on a config returned by
	/// GetRestConfigByType changes what later lookups for that type find.
	/// </summary>
	public ObstacleSequenceType SequenceType {
		get {
			return m_SequenceType;
		} set {
			m_SequenceType = value;
		}		
	}

	/// <summary>
	/// The table holds 0.9f for Easy, 0.2f for Medium and 0.3f for Hard, so the values do not rise
	/// or fall with difficulty; this file only stores and returns them.
	/// </summary>
	public float Chance {
		get {
			return m_Chance;
		} set {
			m_Chance = value;
		}		
	}

	/// <summary>
	/// The table holds 2 for Easy, 4 for Medium and 3 for Hard; as with Chance, this file only
	/// stores and returns the value.
	/// </summary>
	public int MinSequences {
		get {
			return m_MinSequences;
		} set {
			m_MinSequences = value;
		}		
	}
}

/// <summary>
/// One sequence: a difficulty type plus an ordered array of block names. The catalogue of entries
/// lives in the static m_Sequences list and is reached through GetRandomByType.
/// </summary>
public class ObstacleSequenceItem {
	/// <summary>
	/// Exactly three entries, one each for Easy, Medium and Hard. There is none for Rest, so
	/// GetRestConfigByType(ObstacleSequenceType.Rest) returns null, and a second entry for a type
	/// already listed would never be found, since the lookup returns the first match.
	/// </summary>
	private static List<SequenceRestConfig> m_SequencesRestConfig = new List<SequenceRestConfig>() {
		new SequenceRestConfig(ObstacleSequenceType.Easy, 0.9f, 2),
		new SequenceRestConfig(ObstacleSequenceType.Medium, 0.2f, 4),
		new SequenceRestConfig(ObstacleSequenceType.Hard, 0.3f, 3)
	};
	
	/// <summary>
	/// Catalogue of 102 sequences: 42 Easy with five blocks each, 24 Medium (the first 12 with four
	/// blocks, the last 12 with five), 30 Hard with three blocks each and 6 Rest with two blocks
	/// each. Repeats act as weights because picks are uniform per entry: the Easy run obst_easy_30
	/// to obst_easy_33 then obst_easy_40 is listed three times, so it comes up 3 times in 42, and
	/// obst_hard_13, 14, 15 appears three times among 30 Hard entries, 1 in 10. Names can also
	/// repeat inside one sequence. Entry order has no effect on picks, since GetRandomByType
	/// shuffles before filtering.
	/// </summary>
	private static List<ObstacleSequenceItem> m_Sequences = new List<ObstacleSequenceItem>() {
		// EASY
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_21", "obst_easy_22", "obst_easy_22", "obst_easy_23", "obst_easy_34" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_24", "obst_easy_25", "obst_easy_26", "obst_easy_23", "obst_easy_35" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_30", "obst_easy_31", "obst_easy_32", "obst_easy_33", "obst_easy_36" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_24", "obst_easy_27", "obst_easy_28", "obst_easy_27", "obst_easy_37" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_25", "obst_easy_28", "obst_easy_29", "obst_easy_30", "obst_easy_38" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_26", "obst_easy_21", "obst_easy_29", "obst_easy_22", "obst_easy_39" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_30", "obst_easy_31", "obst_easy_32", "obst_easy_33", "obst_easy_40" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_27", "obst_easy_23", "obst_easy_25", "obst_easy_30", "obst_easy_34" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_28", "obst_easy_21", "obst_easy_22", "obst_easy_21", "obst_easy_35" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_28", "obst_easy_29", "obst_easy_22", "obst_easy_21", "obst_easy_36" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_30", "obst_easy_31", "obst_easy_32", "obst_easy_33", "obst_easy_37" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_21", "obst_easy_24", "obst_easy_28", "obst_easy_23", "obst_easy_38" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_22", "obst_easy_25", "obst_easy_24", "obst_easy_25", "obst_easy_39" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_24", "obst_easy_26", "obst_easy_27", "obst_easy_28", "obst_easy_40" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_21", "obst_easy_00", "obst_easy_22", "obst_easy_25", "obst_easy_34" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_30", "obst_easy_31", "obst_easy_32", "obst_easy_33", "obst_easy_35" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_22", "obst_easy_26", "obst_easy_01", "obst_easy_23", "obst_easy_36" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_24", "obst_easy_27", "obst_easy_28", "obst_easy_02", "obst_easy_37" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_25", "obst_easy_03", "obst_easy_29", "obst_easy_30", "obst_easy_38" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_26", "obst_easy_21", "obst_easy_04", "obst_easy_22", "obst_easy_39" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_27", "obst_easy_23", "obst_easy_25", "obst_easy_05", "obst_easy_40" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_28", "obst_easy_06", "obst_easy_22", "obst_easy_21", "obst_easy_34" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_28", "obst_easy_29", "obst_easy_07", "obst_easy_21", "obst_easy_35" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_21", "obst_easy_24", "obst_easy_28", "obst_easy_08", "obst_easy_36" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_22", "obst_easy_25", "obst_easy_04", "obst_easy_05", "obst_easy_37" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_24", "obst_easy_06", "obst_easy_10", "obst_easy_08", "obst_easy_38" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_25", "obst_easy_23", "obst_easy_10", "obst_easy_11", "obst_easy_39" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_26", "obst_easy_26", "obst_easy_13", "obst_easy_14", "obst_easy_40" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_30", "obst_easy_31", "obst_easy_32", "obst_easy_33", "obst_easy_34" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_27", "obst_easy_29", "obst_easy_13", "obst_easy_17", "obst_easy_35" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_28", "obst_easy_30", "obst_easy_19", "obst_easy_14", "obst_easy_36" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_28", "obst_easy_21", "obst_easy_30", "obst_easy_21", "obst_easy_37" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_21", "obst_easy_23", "obst_easy_16", "obst_easy_02", "obst_easy_38" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_22", "obst_easy_28", "obst_easy_04", "obst_easy_17", "obst_easy_39" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_30", "obst_easy_31", "obst_easy_32", "obst_easy_33", "obst_easy_40" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_24", "obst_easy_22", "obst_easy_07", "obst_easy_08", "obst_easy_34" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_25", "obst_easy_27", "obst_easy_19", "obst_easy_11", "obst_easy_35" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_26", "obst_easy_23", "obst_easy_13", "obst_easy_20", "obst_easy_36" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_27", "obst_easy_30", "obst_easy_16", "obst_easy_17", "obst_easy_37" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_28", "obst_easy_21", "obst_easy_01", "obst_easy_20", "obst_easy_38" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_28", "obst_easy_29", "obst_easy_30", "obst_easy_02", "obst_easy_39" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Easy, new string[] { "obst_easy_30", "obst_easy_31", "obst_easy_32", "obst_easy_33", "obst_easy_40" }),
		// MEDIUM
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_06", "obst_medium_07", "obst_medium_08", "obst_medium_00" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_09", "obst_medium_10", "obst_medium_11", "obst_medium_01" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_12", "obst_medium_13", "obst_medium_14", "obst_medium_02" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_15", "obst_medium_16", "obst_medium_17", "obst_medium_03" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_18", "obst_medium_19", "obst_medium_20", "obst_medium_04" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_21", "obst_medium_06", "obst_medium_07", "obst_medium_05" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_08", "obst_medium_09", "obst_medium_10", "obst_medium_00" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_11", "obst_medium_12", "obst_medium_13", "obst_medium_01" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_14", "obst_medium_15", "obst_medium_16", "obst_medium_02" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_17", "obst_medium_18", "obst_medium_19", "obst_medium_03" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_20", "obst_medium_21", "obst_medium_06", "obst_medium_04" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_07", "obst_medium_08", "obst_medium_09", "obst_medium_05" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_06", "obst_medium_07", "obst_medium_08", "obst_medium_00", "obst_medium_22" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_09", "obst_medium_10", "obst_medium_11", "obst_medium_01", "obst_medium_23" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_12", "obst_medium_13", "obst_medium_14", "obst_medium_02", "obst_medium_24" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_15", "obst_medium_16", "obst_medium_17", "obst_medium_03", "obst_medium_25" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_18", "obst_medium_19", "obst_medium_20", "obst_medium_04", "obst_medium_26" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_21", "obst_medium_06", "obst_medium_07", "obst_medium_05", "obst_medium_27" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_08", "obst_medium_09", "obst_medium_10", "obst_medium_00", "obst_medium_28" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_11", "obst_medium_12", "obst_medium_13", "obst_medium_01", "obst_medium_29" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_14", "obst_medium_15", "obst_medium_16", "obst_medium_02", "obst_medium_30" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_17", "obst_medium_18", "obst_medium_19", "obst_medium_03", "obst_medium_31" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_20", "obst_medium_21", "obst_medium_06", "obst_medium_04", "obst_medium_32" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Medium, new string[] { "obst_medium_07", "obst_medium_08", "obst_medium_09", "obst_medium_05", "obst_medium_33" }),
		// HARD
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_13", "obst_hard_14", "obst_hard_15" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_16", "obst_hard_17", "obst_hard_18" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_19", "obst_hard_20", "obst_hard_21" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_22", "obst_hard_23", "obst_hard_13" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_00", "obst_hard_01", "obst_hard_02" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_03", "obst_hard_04", "obst_hard_05" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_11", "obst_hard_12", "obst_hard_11" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_12", "obst_hard_12", "obst_hard_12" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_06", "obst_hard_07", "obst_hard_08" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_12", "obst_hard_11", "obst_hard_11" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_12", "obst_hard_11", "obst_hard_12" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_13", "obst_hard_14", "obst_hard_15" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_16", "obst_hard_17", "obst_hard_18" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_19", "obst_hard_20", "obst_hard_21" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_22", "obst_hard_23", "obst_hard_13" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_09", "obst_hard_10", "obst_hard_11" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_11", "obst_hard_11", "obst_hard_12" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_12", "obst_hard_12", "obst_hard_12" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_12", "obst_hard_13", "obst_hard_14" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_09", "obst_hard_09", "obst_hard_09" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_11", "obst_hard_12", "obst_hard_11" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_12", "obst_hard_12", "obst_hard_11" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_11", "obst_hard_11", "obst_hard_11" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_12", "obst_hard_11", "obst_hard_12" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_11", "obst_hard_12", "obst_hard_11" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_12", "obst_hard_11", "obst_hard_11" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_13", "obst_hard_14", "obst_hard_15" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_16", "obst_hard_17", "obst_hard_18" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_19", "obst_hard_20", "obst_hard_21" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Hard, new string[] { "obst_hard_22", "obst_hard_23", "obst_hard_13" }),
		// REST
		new ObstacleSequenceItem(ObstacleSequenceType.Rest, new string[] { "obst_rest_00", "obst_rest_07" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Rest, new string[] { "obst_rest_01", "obst_rest_02" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Rest, new string[] { "obst_rest_03", "obst_rest_07" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Rest, new string[] { "obst_rest_04", "obst_rest_02" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Rest, new string[] { "obst_rest_05", "obst_rest_07" }),
		new ObstacleSequenceItem(ObstacleSequenceType.Rest, new string[] { "obst_rest_06", "obst_rest_02" })
	};

	/// <summary>
	/// Difficulty tag matched by GetRandomByType; changing it on a shared table entry moves that
	/// entry into another type's pool for all later picks.
	/// </summary>
	private ObstacleSequenceType m_Type;
	/// <summary>
	/// Kept by reference: the constructor stores the caller's array without copying and the Blocks
	/// getter returns that same array, so editing its elements edits the catalogue entry.
	/// </summary>
	private string[] m_Blocks;
	
	/// <summary>
	/// No checks are made; a null or empty blocks array is stored as is.
	/// </summary>
	public ObstacleSequenceItem(ObstacleSequenceType type, string[] blocks) {
		m_Type = type;
		m_Blocks = blocks;
	}

	public ObstacleSequenceType Type {
		get {
			return m_Type;
		} set {
			m_Type = value;
		}
	}

	/// <summary>
	/// The setter replaces the whole array on this entry; since catalogue entries are shared, later
	/// GetRandomByType callers receive the replacement.
	/// </summary>
	public string[] Blocks {
		get {
			return m_Blocks;
		} set {
			m_Blocks = value;
		}
	}

	/// <summary>
	/// Gives every one of the 102 entries a fresh random Guid as sort key, which shuffles the list,
	/// then keeps only entries of the given type and takes the first. Each call re-sorts the full
	/// list whatever the type, and the result is the shared catalogue object, not a copy.
	/// FirstOrDefault yields null when no entry has the type; each of the four types listed in the
	/// catalogue has entries. With the default Easy, each of the 42 Easy entries is equally likely
	/// to be returned.
	/// </summary>
	public static ObstacleSequenceItem GetRandomByType(ObstacleSequenceType type = ObstacleSequenceType.Easy) {
		return m_Sequences.OrderBy(elem => Guid.NewGuid()).Where(elem => elem.Type == type).ToList().FirstOrDefault();
	}

	/// <summary>
	/// Returns the first config whose SequenceType matches, or null when none does, as for Rest.
	/// With the default Easy it returns the shared config holding 0.9f and 2.
	/// </summary>
	public static SequenceRestConfig GetRestConfigByType(ObstacleSequenceType type = ObstacleSequenceType.Easy) {
		return m_SequencesRestConfig.Where(elem => elem.SequenceType == type).ToList().FirstOrDefault();
	}
}
