/*
 * Landing event that records the player's position, track, jet-boot and dying state, plus the
 * vertical speed at impact. The footstep sound depends on the landing height, and a fury landing
 * faster than the high-impact threshold triggers a special animator effect.
 */
using UnityEngine;
using Core;

public class PlayerOnSurfaceLandEvent : BreakLooseEvent
{
    private const float SPEED_FOR_HIGH_IMPACT = -11.0f;

    private UnityEngine.Vector3 position;
    private int track;
    private float vy;
    private bool landedWithJetboots;
    private bool playerIsDying;

    public PlayerOnSurfaceLandEvent() : base() {}

    public PlayerOnSurfaceLandEvent Setup(BreakLoosePlayer player, float vyOnImpact)
    {
        this.position = player.GetPosition();
        this.track = player.GetTrack();
        this.vy = vyOnImpact;
        this.landedWithJetboots = player.WithSkyrunner();
        this.playerIsDying = player.IsDying();
        return this;
    }

    public override void UpdateSound()
    {
        // Dying takes priority. Otherwise a y of 3.1 to 3.4 plays container steps, 1.2 to 1.5
        // plays car steps and exactly 0 plays ground steps, so y 1.3 plays car steps and any other
        // height plays nothing.
        if(playerIsDying)
            Sound.StopFootsteps();
        else if(position.y >= 3.1f && position.y <= 3.4f)
            Sound.PlayFootstepsInContainer();
        else if(position.y >= 1.2f && position.y <= 1.5f)
            Sound.PlayFootstepsInCar();
        else if(position.y == 0)
            Sound.PlayFootstepsOnGround();
    }

    public Vector3 GetPosition()
    {
        return this.position;
    }

    public float GetZ()
    {
        return this.position.z;
    }

    public int GetTrack()
    {
        return this.track;
    }

    public float GetVyOnImpact()
    {
        return this.vy;
    }

    public bool WithJetboots()
    {
        return this.landedWithJetboots;
    }

    public bool IsHighImpact()
    {
        // Downward speed is negative: a vy of -12 is a high impact, while exactly -11 is not.
        return (this.vy < SPEED_FOR_HIGH_IMPACT);
    }

    public override void UpdateParticleSystem(PlayerAnimator playerAnimator)
    {
        playerAnimator.shadow.SetActive(true);

        // Fury is read from the live player, not from the stored values.
        if (Game.GetGame().player.WithFuryAttack() && IsHighImpact())
        {
            playerAnimator.OnSurfaceLandWithHighImpactAndFury(this.position);
        }
    }
}
