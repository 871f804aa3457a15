/*
 * Controls the player's roll through a Timer. TryToRoll starts it only when no roll is running,
 * and the timer's start and stop callbacks push roll begin and end events.
 */
using Core;
public class Roller {

    BreakLoosePlayer player;
    Timer rollTimer;
    float VY_ROLL;

    public Roller(BreakLoosePlayer player, float rollDuration, float vyRoll) {
        this.player = player;
        rollTimer = new Timer(rollDuration, OnRollBegin, OnRollEnd);
        Reset(rollDuration, vyRoll);
    }

    /// <summary>
    /// Zeroes the timer without firing OnRollEnd, so no end event is pushed for a roll this
    /// interrupts.
    /// </summary>
    public void Reset(float rollDuration, float vyRoll) {
        rollTimer.Reset();
        rollTimer.SetDuration(rollDuration);
        VY_ROLL = vyRoll;
    }

    public void Update(float deltaTime) {
        rollTimer.Update(deltaTime);
    }

    public bool IsRolling() {
        return rollTimer.IsRunning();
    }

    public void TryToRoll() {
        if(!IsRolling()) {
            // In the air, VY_ROLL is subtracted from the vertical speed before the roll starts.
            if(!player.IsOnGround()) {
                float vy = player.GetVy() - VY_ROLL;
                player.SetVy(vy);
            }
            rollTimer.Start();
        }
    }

    void OnRollBegin() {
        this.player.m_DelayedJump = false;
        InstanceEvents.PushEvent(InstanceEvents.playerRollBeginEvent.Setup(player));
    }

    void OnRollEnd() {
        InstanceEvents.PushEvent(InstanceEvents.playerRollEndEvent.Setup(player));
    }

    public void CancelRoll() {
        if (rollTimer.IsRunning()) {
            rollTimer.Stop();
        }
    }
}
