/*
 * Moves the player sideways between lanes through the player's vx. A gesture sets vx toward the
 * neighbouring lane and records it as nextLane. UpdateVx then slows the motion each frame, and
 * CheckIfLaneWasReached snaps the player onto the target and stops it. A swipe in the same
 * direction made close to the destination is queued and replayed once the switch ends. Swiping
 * toward a missing neighbour starts a short timed move toward the void instead. OnLaneCollision
 * reverses a switch in progress.
 */
using UnityEngine;

public class LaneSwitcher  {

	/// <summary>
	/// Within 1 unit of the target lane, a further swipe in the same direction is queued instead of
	/// acting at once.
	/// </summary>
	private const float DX_CLOSE_TO_LANE = 1;
	/// <summary>
	/// Applied against the direction of motion, so the speed shrinks by 50 units per second
	/// whichever way the player moves.
	/// </summary>
	private const float AX = -50f;
    private const float MOVING_TO_VOID_DURATION = 0.15f;

    private enum ScheduledGesture {
		LEFT, RIGHT, NONE
	}
	
	private EventPublisher publisher;
	private BreakLoosePlayer player;
    private ILane lane;
    private ILane nextLane;
    private float LANE_SWITCH_SPEED;
	private ScheduledGesture scheduledGesture;
    private bool movingToLeftVoid;
    private bool movingToRightVoid;
    private Timer movingToVoidTimer;

    public LaneSwitcher(EventPublisher publisher, BreakLoosePlayer player, float laneSwitchSpeed) {
		this.publisher = publisher;
		this.player = player;
        movingToVoidTimer = new Timer(MOVING_TO_VOID_DURATION);
        Reset(laneSwitchSpeed);
	}

    public void Reset(float laneSwitchSpeed) {
        player.SetVx(0);
        LANE_SWITCH_SPEED = laneSwitchSpeed;
        lane = null;
        nextLane = null;
		scheduledGesture = ScheduledGesture.NONE;
        movingToLeftVoid = false;
        movingToRightVoid = false;
    }
    
    public void PlaceOnRoad(Road road) {
        // The player always starts on the lane that Road returns for index 1.
        lane = road.GetLane(1);
    }

    public ILane GetLane() {
        return lane;
    }

    public ILane GetNextLane()
    {
        return nextLane;
    }

    /// <summary>
    /// Direction comes only from the sign of vx, so vx == 0 means no switch is in progress.
    /// </summary>
    public bool IsMovingLeft()
    {
        return player.GetVx() < 0;
    }

	public bool IsMovingRight() {
        return player.GetVx() > 0;
	}

    public bool IsSwitchingLanes()
    {
        return IsMovingLeft() || IsMovingRight();
    }

    private bool IsMovingToVoid()
    {
        return movingToVoidTimer.IsRunning();
    }

    private void StartMoveToLeftVoid()
    {
        movingToLeftVoid = true;
        movingToRightVoid = false;
        movingToVoidTimer.Start();
    }

    private void StartMoveToRightVoid()
    {
        movingToLeftVoid = false;
        movingToRightVoid = true;
        movingToVoidTimer.Start();
    }

    private void UpdateMovingToVoidTimer(float deltaTime)
    {
        movingToVoidTimer.Update(deltaTime);
    }

    public bool IsMovingToLeftVoid()
    {
        return (IsMovingToVoid() && movingToLeftVoid);
    }

    public bool IsMovingToRightVoid()
    {
        return (IsMovingToVoid() && movingToRightVoid);
    }

    public void TryToSwitchToLaneOnTheLeft() {
        // Moving left and nearly there: remember the swipe for CheckForScheduledLaneSwitch.
        if (IsMovingLeft() && IsCloseToDestination())
        {
			scheduledGesture = ScheduledGesture.LEFT;
        }
        else
        {
            // During a rightward switch, lane is still the source lane, so a left swipe targets it
            // and the move turns back.
            ILane destination = IsMovingRight() ? lane : lane.GetLaneOnTheLeft();
            TryToSwitchLane(destination, -LANE_SWITCH_SPEED);
			// Any switch attempt, even one that fails, drops a queued gesture.
			scheduledGesture = ScheduledGesture.NONE;
        }
	}
	
	public void TryToSwitchToLaneOnTheRight() {
        if (IsMovingRight() && IsCloseToDestination())
        {
			scheduledGesture = ScheduledGesture.RIGHT;
        }
        else
        {
            ILane destination = IsMovingLeft() ? lane : lane.GetLaneOnTheRight();
            TryToSwitchLane(destination, LANE_SWITCH_SPEED);
			scheduledGesture = ScheduledGesture.NONE;
		}
	}
	
    /// <summary>
    /// A null destination means the neighbour in that direction is missing; the checks below find
    /// which side it was on, and that side's void move starts.
    /// </summary>
    private void TryToSwitchLane(ILane destination, float vx) {
        if (destination != null)
        {
            nextLane = destination;
            player.SetVx(vx);
            publisher.PushEvent(new PlayerSwitchedLaneEvent());
        }else if (destination == lane.GetLaneOnTheRight())
        {
            StartMoveToRightVoid();
        }
        else if (destination == lane.GetLaneOnTheLeft())
        {
            StartMoveToLeftVoid();
        }
	}
	
    /// <summary>
    /// Without a target lane the player is never close, so a swipe then acts immediately.
    /// </summary>
    private bool IsCloseToDestination()
    {
        if (nextLane != null)
            return Mathf.Abs(player.GetX() - nextLane.GetX()) < DX_CLOSE_TO_LANE;
        return false;
    }

	public void UpdateVx(float deltaTime) {
        if (IsSwitchingLanes())
        {
            // For example, vx 10 and dt 0.02 give 10 - 1 = 9; vx -10 gives -10 + 1 = -9.
            float vx = player.GetVx() + Mathf.Sign(player.GetVx()) * AX * deltaTime;
            player.SetVx(vx);
        }
        else if (IsMovingToVoid())
        {
            // The void timer advances only when no lane switch is active.
            UpdateMovingToVoidTimer(deltaTime);
        }
	}
	
	public void CheckIfLaneWasReached() {
        if (IsSwitchingLanes())
        {
            // A single frame can overshoot the lane, so the checks use >= and <=, and the snap
            // below removes the excess.
            bool hasPassedLaneToTheRight = IsMovingRight() && player.GetX() >= nextLane.GetX();
            bool hasPassedLaneToTheLeft = IsMovingLeft() && player.GetX() <= nextLane.GetX();
            bool hasReachedLane = hasPassedLaneToTheRight || hasPassedLaneToTheLeft;
            if (hasReachedLane)
            {
                lane = nextLane;
                nextLane = null;
                player.SetX(lane.GetX());
                player.SetVx(0);
                publisher.PushEvent(new PlayerReachedLaneEvent());
            }
        }
	}
	
	public void CheckForScheduledLaneSwitch() {
        // The replay goes through the normal Try methods, which now see the player stopped and
        // start the switch.
        if (!IsSwitchingLanes() && scheduledGesture != ScheduledGesture.NONE)
        {
            if (scheduledGesture == ScheduledGesture.LEFT)
            {
                TryToSwitchToLaneOnTheLeft();
            }
            else if (scheduledGesture == ScheduledGesture.RIGHT)
            {
                TryToSwitchToLaneOnTheRight();
            }
        }
	}
	
	/// <summary>
	/// Bounces back: vx is reversed and lane is swapped with nextLane, so the original lane becomes
	/// the destination.
	/// </summary>
	public void OnLaneCollision() {
		player.SetVx(-player.GetVx());
        ILane tmp = nextLane;
        nextLane = lane;
        lane = tmp;
	}

    public void CancelLaneSwitch()
    {
        // Only vx is zeroed; nextLane and any queued gesture are kept.
        player.SetVx(0);
    }
}
