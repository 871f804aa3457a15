/*
 * Jump event holding a snapshot of the player's height, Z position, track and jet-boot state at
 * take-off; handling it hides the shadow and plays the jump sound.
 */
using Core;

public class PlayerJumpEvent : BreakLooseEvent
{
    private float y;
    private float z;
    private int track;
    private bool jumpedWithJetboots;

    public PlayerJumpEvent () : base () { }

    /// <summary>
    /// The values are copied here, so later player movement does not change what the getters
    /// return.
    /// </summary>
    public PlayerJumpEvent Setup(BreakLoosePlayer player)
    {
        this.y = player.GetY();
        this.z = player.GetZ();
        this.track = player.GetTrack();
        this.jumpedWithJetboots = player.WithSkyrunner();
        return this;
    }

    public float GetY()
    {
        return this.y;
    }

    public float GetZ()
    {
        return this.z;
    }

    public int GetTrack()
    {
        return this.track;
    }

    public bool WithJetboots()
    {
        return this.jumpedWithJetboots;
    }

    public override void UpdateParticleSystem(PlayerAnimator playerAnimator)
    {
        playerAnimator.shadow.SetActive(false);
    }

    public override void UpdateSound()
    {
        Sound.PlayJump();
    }
}
