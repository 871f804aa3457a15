/// <summary>
/// Lane-switch event whose handling plays the lane-switch sound.
/// </summary>
public class PlayerSwitchedLaneEvent : BreakLooseEvent
{
    public PlayerSwitchedLaneEvent() : base() {}

    public override void UpdateSound()
    {
        Sound.PlayLaneSwitch();
    }
}
