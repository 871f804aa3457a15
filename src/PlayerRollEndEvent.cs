/*
 * Roll-end event that records the player's Z, track and injured state at Setup, so listeners see
 * the values from the moment the roll ended.
 */
using Core;

public class PlayerRollEndEvent : BreakLooseEvent
{
    private float z;
    private int track;
    private bool isInjured;

    public PlayerRollEndEvent() : base() {}

    public PlayerRollEndEvent Setup(BreakLoosePlayer player)
    {
        this.z = player.GetZ();
        this.track = player.GetTrack();
        this.isInjured = player.IsInjured();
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

    public bool PlayerIsInjured()
    {
        return this.isInjured;
    }
}
