/*
 * Roll-start event that records the player's Z position and track at Setup for listeners to read;
 * it has no sound or particle handling.
 */
using Core;

public class PlayerRollBeginEvent : BreakLooseEvent
{
    private float z;
    private int track;

    public PlayerRollBeginEvent () : base () { }

    public PlayerRollBeginEvent Setup(BreakLoosePlayer player)
    {
        this.z = player.GetZ();
        this.track = player.GetTrack();
        return this;
    }

    public float GetZ()
    {
        return this.z;
    }

    public int GetTrack()
    {
        return this.track;
    }
}
