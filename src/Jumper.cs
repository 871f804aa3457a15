/*
 * Tracks the player's vertical state (ground, jump, super jump, fall) and drives the player's vy
 * through it. A jump sets vy once; UpdateVy then adds gravity on each frame while the player is
 * off the ground. OnSurfaceLand returns the state to GROUND. If a jump was requested while
 * descending, it is replayed at that moment. Jetboots and super jumps get a higher start speed and
 * much weaker gravity near the apex.
 */
using UnityEngine;

public class Jumper {

    private enum StateInY {
		GROUND,
        JUMP,
        SUPER_JUMP,
		FALL
	}

    /// <summary>
    /// These multiply VY_JUMP; for example, VY_JUMP 10 gives 11 with jetboots and 13 for a super
    /// jump.
    /// </summary>
    private const float MULTIPLIER_VY_JETBOOTS = 1.1f;
    private const float MULTIPLIER_VY_SUPER_JUMP = 1.3f;

    private EventPublisher publisher;
    private BreakLoosePlayer player;
    private Roller roller;
    private PowerUpEffects powerups;
    /// <summary>
    /// Set when a jump is requested while the player is airborne and moving down; OnSurfaceLand
    /// consumes it.
    /// </summary>
    private bool m_DelayedJump;
	private StateInY stateInY;
    private float VY_JUMP;
    private float AY_GRAVITY;

    /// <summary>
    /// Reset writes to the player's vy, so the player must be non-null here.
    /// </summary>
    public Jumper(EventPublisher publisher, BreakLoosePlayer player, Roller roller, PowerUpEffects powerups, float vyJump, float ayGravity) {
		this.publisher = publisher;
		this.player = player;
        this.roller = roller;
        this.powerups = powerups;
        Reset(vyJump, ayGravity);
	}

    public void Reset(float vyJump, float ayGravity) {
		player.SetVy(0);
		stateInY = StateInY.GROUND;
        VY_JUMP = vyJump;
        AY_GRAVITY = ayGravity;
	}

	public void UpdateVy(float deltaTime) {
        if (!IsOnGround()) {
            // Plain Euler step, so vy keeps accumulating until OnSurfaceLand or Reset overwrites
            // it.
            float vy = player.GetVy() + GetGravity() * deltaTime;
            player.SetVy(vy);
		}
	}

    private float GetGravity() {
        float gravity = AY_GRAVITY;
        if (IsJumpingWithJetboots() || IsSuperJumping())
        {
            // Near the apex (|vy| < 2), gravity drops to 8% of normal, which stretches the hang
            // time; with AY_GRAVITY -40, the apex gravity is -3.2.
            bool hasReachedTopOfJump = (Mathf.Abs(player.GetVy()) < 2);
            float multiplierGravityAtTheTop = 0.08f;
            float gravityAtTheTop = AY_GRAVITY * multiplierGravityAtTheTop;
            if (hasReachedTopOfJump)
            {
                gravity = gravityAtTheTop;
            }
        }
        return gravity;
    }

	public void TryToJump() {
        if (IsOnGround())
        {
            if (powerups.WithSkyrunner())
                Jump(StateInY.JUMP, MULTIPLIER_VY_JETBOOTS);
            else
			    Jump(StateInY.JUMP, 1);
		}
        else if (player.GetVy() < 0)
        {
            // A request made while still rising (vy >= 0) is dropped, not buffered.
            m_DelayedJump = true;
        }
	}

    /// <summary>
    /// Unlike TryToJump, this applies from any state, even mid-air.
    /// </summary>
    public void PerformSuperJump()
    {
        Jump(StateInY.SUPER_JUMP, MULTIPLIER_VY_SUPER_JUMP);
    }

    private void Jump(StateInY newStateInY, float multiplierVy) {
		stateInY = newStateInY;
        float vy = VY_JUMP * multiplierVy;
        player.SetVy(vy);
        // A jump always ends any roll in progress.
        roller.CancelRoll();
        publisher.PushEvent(new PlayerJumpEvent(player));
	}

	public void OnSurfaceLand(float height, float vy) {
        StateInY previousStateInY = stateInY;
        stateInY = StateInY.GROUND;

        float vyActual = player.GetVy();

        player.SetY(height);
        player.SetVy(vy);
        // Only a real landing from the air raises the event; re-landing while already on the
        // ground stays silent.
        if (previousStateInY != StateInY.GROUND)
            publisher.PushEvent(new PlayerOnSurfaceLandEvent(player, vyActual));

        if (m_DelayedJump)
        {
            // The state is already GROUND here, so TryToJump takes the jump branch and does not
            // buffer again; the flag is cleared afterwards.
            TryToJump();
            m_DelayedJump = false;
        }
	}

	public void Fall() {
        // Falling can only start from the ground, and it starts with vy at 0.
        if (IsOnGround()) {
			stateInY = StateInY.FALL;
            player.SetVy(0);
            publisher.PushEvent(new PlayerFallEvent());
		}
	}
    
    public bool IsOnGround() {
        return stateInY == StateInY.GROUND;
    }
    
    public bool IsJumping() {
        return stateInY == StateInY.JUMP || stateInY == StateInY.SUPER_JUMP;
    }

    public bool IsSuperJumping()
    {
        return stateInY == StateInY.SUPER_JUMP;
    }

    public bool IsFalling() {
        return stateInY == StateInY.FALL;
    }

    public bool IsJumpingWithJetboots()
    {
        return IsJumping() && powerups.WithSkyrunner();
    }
}
