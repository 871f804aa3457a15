/// <summary>
/// Per-frame movement event: Setup records the player's current Z as the run distance along with
/// the change since the previous Z. Handling it chooses jet-boot sound and particle effects from
/// the live player's state, not from stored values.
/// </summary>
public class DistanceTravelledEvent : BreakLooseEvent
{
    private float totalDistanceInRun;
    private float deltaDistance; // distance travelled in the frame.

    public DistanceTravelledEvent() : base() {}

    public DistanceTravelledEvent Setup(float oldZ, float currentZ)
    {
        this.totalDistanceInRun = currentZ;
        // Example: oldZ 100 and currentZ 102.5 give a delta of 2.5.
        this.deltaDistance = currentZ - oldZ;
        return this;
    }

    public float GetTotalDistanceInRun()
    {
        return totalDistanceInRun;
    }

    public float GetDeltaDistance()
    {
        return deltaDistance;
    }

    public override void UpdateSound()
    {
        Core.BreakLoosePlayer breakLoosePlayer = Game.GetGame().player;

        // Grounded forward running matches this empty branch, so the jet-boot fall sound plays
        // only when that case does not hold.
        if(breakLoosePlayer.IsOnGround()
            && !breakLoosePlayer.IsRolling()
            && (breakLoosePlayer.GetVz() > 0))
        {
        }
        else if (breakLoosePlayer.WithSkyrunner()
                && breakLoosePlayer.GetVy() > 1)
        {
            Sound.PlayJetBootsFall();
        }
    }

    public override void UpdateParticleSystem(PlayerAnimator playerAnimator)
    {
        Core.BreakLoosePlayer breakLoosePlayer = Game.GetGame().player;

        if (breakLoosePlayer.IsJumpingWithJetboots() &&
            breakLoosePlayer.GetVy() > 1)
        {
            playerAnimator.OnJetBootsAscend();
        }
    }
}
