/*
 * Base for objects placed on the road's lanes, indexed 0 to 2, where track 3 means all lanes and
 * -1 a random lane. Activation lists the entity in its lane or lanes and deactivation removes it
 * again. SwitchLane moves it between lanes and realigns its x.
 */
using UnityEngine;

public abstract class LaneEntity : BreakLooseObject, ILaneEntity
{
    public GameObject   objectModel;
    protected Lane      lane;
    private float       activationTime;
    public float        LaneAtual;
    public float        LaneNova;
    
    public int          trackId     = 1;
    /// <summary>
    /// -9 marks the track as not yet resolved.
    /// </summary>
    private int         m_RealTrackId = -9;

    protected LaneEntity() { }

    public int GetTrackId()
    {
        if (m_RealTrackId == -9) {
            if (trackId == -1) {
                // Random.Range with ints excludes the max, so a random track is 0, 1 or 2, kept
                // until deactivation clears it.
                m_RealTrackId = Random.Range(0, 3);
            }
            else {
                m_RealTrackId = trackId;
            }
        }

        return m_RealTrackId;
    }

    public virtual void Init(Lanes lanes)
    {
        AlignToTrack(GetTrackId());
        this.lane = lanes.GetLane(GetTrackId());
    }

    public virtual void OnBlockActivate()
    {

        if (GetTrackId() == 3){
            Game.GetGame().GetRoad().GetLanes().AddInAll(this);
        }else{
            this.lane.Add(this);
        }

        this.activationTime = Time.timeSinceLevelLoad;
    }

    public virtual void OnBlockDeactivate()
    {
        if (GetTrackId() == 3){
            Lanes lanes = Game.GetGame().GetRoad().GetLanes();
            for (int i = 0; i < 3; i++) lanes.GetLane(i).Remove(this);
        }else{
            this.lane.Remove(this);
        }

        if (this.trackId == -1) {
            m_RealTrackId = -9;
        }
    }

    public void AlignToTrack(int p_trackId)
    {
        int trackId = (p_trackId == 3)?1:p_trackId;
        // x = track × 2.5 − 2.5, so tracks 0, 1 and 2 sit at −2.5, 0 and 2.5, and track 3 is
        // centred like track 1.
        transform.localPosition = new Vector3((trackId * 2.5f) - 2.5f, transform.localPosition.y, transform.localPosition.z);
    }

    public void SwitchLane(int index)
    {
        // Does nothing before Init has set a lane.
        if (lane == null){
            return;
        }
        
        Lane currentLane = Game.GetGame().GetRoad().GetLanes().GetLane(index);
        lane.Remove(this);
        currentLane.Add(this);
        this.lane = currentLane;
        // Updating the resolved track keeps GetTrackId and deactivation in line with the new lane.
        m_RealTrackId = index;
        AlignToTrack(index);

        if (this is CoinReplicator) {
            (this as CoinReplicator).Refresh();
        }
    }

    public Lane GetLane()
    {
        return this.lane;
    }

    public virtual void Explode()
    {

    }

    public bool IsBetweenIntervalZ(float z1, float z2)
    {
        float z = this.transform.position.z;
        return z1 < z && z < z2;
    }

    public float TimeFromActivation()
    {
        return Time.timeSinceLevelLoad - activationTime;
    }
    
}
