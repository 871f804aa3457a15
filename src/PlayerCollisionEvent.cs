/*
 * Player collision event that keeps the collision type passed to Setup; handling it hides the
 * player's shadow and plays the fall sound.
 */
using Subsystems.Roads;

public class PlayerCollisionEvent : BreakLooseEvent
{
    private CollisionType m_CollisionType;

    public PlayerCollisionEvent () : base () { }

    public override void UpdateParticleSystem(PlayerAnimator playerAnimator)
    {
        playerAnimator.shadow.SetActive(false);
    }

    public override void UpdateSound()
    {
        Sound.OnPlayerFall();
    }

    public PlayerCollisionEvent Setup(RoadObject roadObject, CollisionType cType)
    {
        this.m_CollisionType = cType;
        return this;
    }

	/// <summary>
	/// True only for CollisionType.Deadly; every other type counts as non-deadly.
	/// </summary>
	public bool IsDeadly()
	{
		return this.m_CollisionType == CollisionType.Deadly;
	}
}
