#define OUTSIDE_MANAGERS

using UnityEngine;

public class BreakLoosePlayer : MovingObject {

    public PowerUpEffects powerups;
    public EventPublisher publisher;

    private Jumper jumper;
    private Roller roller;
    private LaneSwitcher laneSwitcher;
    private CollisionManager collisionManager;
    private DamageTaker damageTaker;

    public ZombieKiller zombieKiller;

    public ForwardRunner forwardRunner;

    public void Init(
			EventPublisher publisher,
			PowerUpEffects powerups,
			Jumper jumper,
			Roller roller,
			LaneSwitcher laneSwitcher,
			CollisionManager collisionManager,
			DamageTaker damageTaker,
			ZombieKiller zombieKiller,
			ForwardRunner forwardRunner) {
		
		this.publisher = publisher;
		this.powerups = powerups;
		this.jumper = jumper;
		this.roller = roller;
		this.laneSwitcher = laneSwitcher;
		this.collisionManager = collisionManager;
		this.damageTaker = damageTaker;
		this.zombieKiller = zombieKiller;
        this.forwardRunner = forwardRunner;
	}

    public void AdjustModelForGameplay()
    {
        SetPosition(Vector3.zero);
        SetRotation(Vector3.zero);
        transform.localScale = Vector3.one;
        SetLayerRecursively(gameObject, "Player");
    }

    public void AdjustModelForAccessoryGUI(Vector3 position)
    {
        Vector3 positionNew = new Vector3(-0.45f, -0.45f, 0);
        if (Screen.width >= 768) {
            positionNew = new Vector3(-0.55f, -0.45f, 0);
        }
        else if (Screen.width >= 640) {
            positionNew = new Vector3(-0.45f, -0.45f, 0);
        }
        else {
            positionNew = new Vector3(-0.45f, -0.45f, 0);
        }
        position = positionNew;
        
        SetPosition(position);
        SetRotation(new Vector3(0, 15, 0));
        transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        SetLayerRecursively(gameObject, "GUI");
    }

    public void PlaceOnRoad(Road road) {
        laneSwitcher.PlaceOnRoad(road);
    }

    public void OnRunBegin()
    {
        forwardRunner.StartRunning();
    }
    
    public void ResumeRun()
    {
        forwardRunner.ResumeRunning();
    }

    void Update() {
#if OUTSIDE_MANAGERS
        float deltaTime = Time.deltaTime;
        if (Game.GetGame().GetState() == Util.States.Running)
        {
            doUpdate(deltaTime);
        }
        else if (Game.GetGame().GetState() == Util.States.Dying)
        {
            UpdateWhileDying(deltaTime);
        }
        else if (Game.GetGame().GetState() == Util.States.RunningInBase)
        {
            doUpdate(deltaTime);
        }
        else if (Game.GetGame().GetState() == Util.States.RunningTutorial)
        {
            doUpdate(deltaTime);
        }
#endif
    }

    private void doUpdate(float deltaTime)
    {
#if OUTSIDE_MANAGERS
        float z = GetZ();

        Move(deltaTime);

        powerups.DoUpdate(deltaTime);
        roller.Update(deltaTime);
        jumper.UpdateVy(deltaTime);
        laneSwitcher.UpdateVx(deltaTime);
        laneSwitcher.CheckIfLaneWasReached();
        laneSwitcher.CheckForScheduledLaneSwitch();
        damageTaker.Update(deltaTime);
        collisionManager.DealLanePlatformCollision();
        zombieKiller.Update(deltaTime);
        zombieKiller.DealZombies(GetLane().GetNearbyZombies(this));
        forwardRunner.Update(deltaTime);

        publisher.PushEvent(new DistanceTravelledEvent(this, z, GetZ()));
#endif
    }    
    
	public void OnDying() {
        forwardRunner.StopRunning();
        laneSwitcher.CancelLaneSwitch();
        roller.CancelRoll();
	}
	
	public void UpdateWhileDying(float deltaTime)
    {
        Move(deltaTime);
        jumper.UpdateVy(deltaTime);
        collisionManager.OnNoCollision();
        damageTaker.Update(deltaTime);
    }

    public void Reset() {
        powerups.Deactivate();

        BreakLoosePlayerInitializer.ResetWithConfig(roller, damageTaker, zombieKiller, forwardRunner);
    }

	public void HandleGesture(GestureType gesture) {
        switch (gesture)
        {
            case GestureType.Tap:
                zombieKiller.TryToAttackOrShoot();
                break;
            case GestureType.SwipeUp:
                jumper.TryToJump();
                break;
            case GestureType.SwipeDown:
                roller.TryToRoll();
                break;
            case GestureType.SwipeLeft:
                laneSwitcher.TryToSwitchToLaneOnTheLeft();
                break;
            case GestureType.SwipeRight:
                laneSwitcher.TryToSwitchToLaneOnTheRight();
                break;
        }
	}

    public void Hit(CollisionBreakLoose collision)
    {
        damageTaker.Hit(collision);
    }

    public BoxCollider GetBoxCollider() {
		return transform.GetComponent<BoxCollider>();
	}

	public bool IsOverObstacle() {
        return jumper.IsOnGround() && GetY() > 0;
	}

	public bool IsOnGround() {
        return jumper.IsOnGround();
	}

	public bool IsJumping() {
        return jumper.IsJumping();
	}

    public bool IsJumpingWithJetboots()
    {
        return jumper.IsJumpingWithJetboots();
    }

    public bool IsSuperJumping()
    {
        return jumper.IsSuperJumping();
    }

    public bool IsFalling() {
        return jumper.IsFalling();
	}

	public bool IsRolling() {
		return roller.IsRolling();
	}

	public ILane GetLane() {
        return laneSwitcher.GetLane();
	}

    public ILane GetNextLane()
    {
        return laneSwitcher.GetNextLane();
    }

    public bool IsSwitchingLanes()
    {
        return laneSwitcher.IsSwitchingLanes();
    }

    public bool IsMovingLeft()
    {
        return laneSwitcher.IsMovingLeft();
    }
	
	public bool IsMovingRight() {
		return laneSwitcher.IsMovingRight();
	}

    public bool IsMovingToLeftVoid()
    {
        return laneSwitcher.IsMovingToLeftVoid();
    }

    public bool IsMovingToRightVoid()
    {
        return laneSwitcher.IsMovingToRightVoid();
    }

    public bool IsAttacking() {
		return zombieKiller.IsAttacking();
	}

    public bool IsRageBashing()
    {
        return zombieKiller.IsRageBashing();
    }
	
	public bool IsShooting() {
		return zombieKiller.IsShooting();
	}

	public bool IsInjured() {
        return damageTaker.IsInjured();
	}

    public float GetInjuryPercentage()
    {
        return damageTaker.GetInjuryPercentage();
    }

    public bool IsDying()
    {
        return damageTaker.IsDying();
    }

    public bool IsDead() {
        return damageTaker.IsDead();
	}

    public CollisionBreakLoose GetLastCollision()
    {
        return damageTaker.GetLastCollision();
    }

	public EntityType GetEntityTypeFromLastCollision() {
        return damageTaker.GetLastCollision().GetEntityType();
	}

    public PowerUpEffects GetPowerups() {
        return powerups;
    }

    public void PickPowerup(PowerUpType powerup)
    {
        powerups.PickPowerup(powerup);
    }

    public bool WithFuryAttack()
    {
        return powerups.WithFuryAttack();
    }

    public bool WithMagnetic() {
        return powerups.WithMagnetic();
    }

    public bool WithSkyrunner()
    {
        return powerups.WithSkyrunner();
    }

    public bool WithPistols()
    {
        return powerups.WithPistols();
    }

    // The bash power-up is cancelled when the player collides to an obstacle
    public bool IsCancelledFuryAttack()
    {
        return powerups.IsCancelledFuryAttack();
    }

    public void Die()
    {
        damageTaker.Die();
    }
}
