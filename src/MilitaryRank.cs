using UnityEngine;
using Database;

/// <summary>
/// Abstracts an officer military rank.
/// </summary>
public class MilitaryRank : PersistentObject
{
    private int m_ID;
    private string m_Name;
    private int m_RankStamps;

    private int m_CurrentStamps;

    /// <summary>
    /// Initializes a new instance of the <see cref="MilitaryRank"/> class.
    /// </summary>
    public MilitaryRank() : 
    base("MilitaryRank")
    {
        ID = -1;
        Load();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MilitaryRank"/> class.
    /// </summary>
    /// <param name="name">Name.</param>
    /// <param name="rankStamps">Rank stamps.</param>
    public MilitaryRank(int id, string name, int rankStamps)
        : base("MilitaryRank")
    {
        this.ID = id;
        this.RankStamps = rankStamps;
        this.Name = name;
        this.CurrentStamps = 0;
    }

    public int ID
    {
        get
        {
            return m_ID;
        }
        set
        {
            m_ID = value;
        }
    }

    public string Name
    {
        get
        {
            return m_Name;
        }
        set
        {
            m_Name = value;
        }
    }

    public int RankStamps
    {
        get
        {
            return m_RankStamps;
        }
        set
        {
            m_RankStamps = value;
        }
    }

    public int CurrentStamps
    {
        get
        {
            return m_CurrentStamps;
        }
        set
        {
            m_CurrentStamps = value;
        }
    }

    #region Public Methods

    /// <summary>
    /// Receives stamps complete the rank
    /// </summary>
    /// <param name="stampsToAdd">Stamps to add.</param>
    public int AddStamps(int stampsToAdd)
    {
        // Adds at most what the rank still needs and returns the amount actually added, so callers
        // can carry the rest forward.
        int stampsAdded = Mathf.Min(stampsToAdd, GetRemainingStamps());
        CurrentStamps = CurrentStamps + stampsAdded;
        return stampsAdded;
    }

    /// <summary>
    /// Gets the remaining stamps to complete the range
    /// </summary>
    /// <returns>The remaining stamps.</returns>
    public int GetRemainingStamps()
    {
        // Negative if CurrentStamps was set past RankStamps.
        return RankStamps - CurrentStamps;
    }

    /// <summary>
    /// Determines whether this instance is fully stamped
    /// </summary>
    public bool IsFullyStamped()
    {
        return CurrentStamps >= RankStamps;
    }

    /// <summary>
    /// Removes all received stamps
    /// </summary>
    public void RemoveAllStamps()
    {
        CurrentStamps = 0;
    }

    #endregion

    public override bool Equals(object obj)
    {
        // A direct cast throws for a non-MilitaryRank object; ranks with the same name are equal
        // whatever their ID or stamps.
        MilitaryRank militaryRank = (MilitaryRank) obj;
        if (militaryRank != null) 
        {
            return militaryRank.Name == this.Name;
        } else 
        {
            return false;
        }
    }

    public override int GetHashCode()
    {
        // Hashes on Name to stay consistent with Equals; a null name throws.
        return this.Name.GetHashCode();
    }

    public override void Load()
    {
        base.Load();

        // No stored data leaves the values set before Load, such as ID -1 from the default
        // constructor.
        if (reader == null) return;

        switch(version)
        {
            case 0:
                this.m_ID = reader.ReadInt32();
                this.m_Name = reader.ReadString();
                this.m_RankStamps = reader.ReadInt32();
                this.m_CurrentStamps = reader.ReadInt32();
                break;
        }
    }

    public void Save()
    {
        // Writes format version 0, which Load reads in this same field order.
        base.Save(0);

        this.writer.Write(this.m_ID);  
        this.writer.Write(this.m_Name);
        this.writer.Write(this.m_RankStamps);
        this.writer.Write(this.m_CurrentStamps);

        base.SaveToDisc(true);
    }
}
