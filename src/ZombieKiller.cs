/*
 * Runs the player's melee, pistol and rage-bash timing and tracks the kill-combo title. Each
 * Update advances four timers and then calls DealZombies. TryToAttackOrShoot prefers a melee
 * attack, whose end starts a cooldown that blocks both actions; a shot spends a bullet when it
 * starts and ends early once it hits a zombie. Combo advances or resets the title by comparing the
 * time since the last kill against a speed-dependent window.
 */
using UnityEngine;
using System.Collections.Generic;
using Core;
using Subsystems.Roads;

public class ZombieKiller {

    const float ATTACK_DURATION = 0.3f;
    const float ATTACK_DELAY_DURATION = 0.3f;
    const float SHOOT_DURATION = 0.1f;
    const float RAGE_BASH_DURATION = 0.5f;

    private BreakLoosePlayer player;
    private PowerUpEffects powerups;
    private Timer attackTimer;
    private Timer attackDelayTimer;
    private Timer shootTimer;
    private Timer rageBashTimer;

    private float timeLastKill;
    private ZombieKillerTitle zkt;

    public ZombieKiller(BreakLoosePlayer player, PowerUpEffects powerups) {
        this.powerups = powerups;
        this.player = player;
        attackTimer = new Timer(ATTACK_DURATION, StartAttack, StopAttack);
        attackDelayTimer = new Timer(ATTACK_DELAY_DURATION);
        shootTimer = new Timer(SHOOT_DURATION, StartShoot, StopShoot);
        rageBashTimer = new Timer(RAGE_BASH_DURATION);
        Reset();
    }

    public void Reset() {
        attackTimer.Reset();
        attackDelayTimer.Reset();
        shootTimer.Reset();
        rageBashTimer.Reset();
    }

    public void Update(float deltaTime) {
        attackTimer.Update(deltaTime);
        attackDelayTimer.Update(deltaTime);
        shootTimer.Update(deltaTime);
        rageBashTimer.Update(deltaTime);
        DealZombies();
    }

    public void Combo() {
        float previousSecondsPerZombie = 0;
        float nextSecondsPerZombie = 0;
        if (zkt != ZombieKillerTitle.None) {
            // Both columns of ZOMBIE_COMBOS_TIMES are read for the current title; with no title
            // yet, both stay 0.
            previousSecondsPerZombie = Constants.ZOMBIE_COMBOS_TIMES[(int)zkt - 1, 0];
            nextSecondsPerZombie = Constants.ZOMBIE_COMBOS_TIMES[(int)zkt - 1, 1];
        }

		float freezeTime = 0;
        if (Game.GetGame().player.forwardRunner.GetVzWithoutFury() >= 22f) {
            freezeTime = nextSecondsPerZombie * (Game.GetGame().player.WithFuryAttack() ? Constants.FURY_SPEED_BOOST[1] : 1);
        } else {
            // Below speed 22, the window is interpolated across 40 steps of 0.2 from speed 14 to
            // speed 22. At speed 18 there are 20 steps, so columns of 2 and 1 give 2 - (1/40)*20 =
            // 1.5 seconds. A speed below 14 gives negative steps and a window beyond the first
            // column.
            float speedSteps = (Game.GetGame().player.forwardRunner.GetVzWithoutFury() - 14f) / 0.2f;                
            float maxSpeedSteps = 40;
            freezeTime = previousSecondsPerZombie - ((previousSecondsPerZombie - nextSecondsPerZombie) / maxSpeedSteps) * (speedSteps);
			
            if(Game.GetGame().player.WithFuryAttack()) {
				// furyBoost runs linearly from FURY_SPEED_BOOST[0] at speed 14 to
				// FURY_SPEED_BOOST[1] at speed 22. The window is scaled by 2 - furyBoost only when
				// the power-up fury is active, and by 1 otherwise.
				float furyBonusModifier = ( Constants.FURY_SPEED_BOOST[0] - Constants.FURY_SPEED_BOOST[1] ) / maxSpeedSteps;
				float furyBoost = Constants.FURY_SPEED_BOOST[0] - ( speedSteps * furyBonusModifier );
				float rushPowerUpModifier = Game.GetGame().player.powerups.WithFuryAttack() ? 2f - furyBoost : 1;

				freezeTime *= rushPowerUpModifier;
			}
        }

        // The title advances on the first kill. It also advances on a kill within the window while
        // the title is below the enum value equal to its name count minus one. A late kill
        // restarts at FirstKill, and a timely kill at the top title keeps it.
        if (zkt == ZombieKillerTitle.None || ((zkt < ((ZombieKillerTitle) System.Enum.GetNames(typeof(ZombieKillerTitle)).Length - 1)) && (Time.time-timeLastKill <= freezeTime))) {
            zkt++;
        } else if (Time.time - timeLastKill > freezeTime) {
            zkt = ZombieKillerTitle.FirstKill;
        }

        Game.GetGame().GetRun().zombiesCombo[(int)zkt - 1]++;

        timeLastKill = Time.time;

        Game.GetGame().guiController.ShowCombo(zkt);
        InstanceEvents.PushEvent(InstanceEvents.playerComboEvent.Setup(zkt));
    }

    public void ResetCombo() {
        timeLastKill = 0;
        zkt = ZombieKillerTitle.None;
    }

    public bool IsAttacking() {
        return attackTimer.IsRunning();
    }

    public bool IsShooting() {
        return shootTimer.IsRunning();
    }

    public bool IsRageBashing() {
        return rageBashTimer.IsRunning();
    }

    private bool CanShoot() {
        return !IsAttacking()
            && !attackDelayTimer.IsRunning()
            && !Road.HasReallyNearbyZombie()
            && !IsShooting()
            && powerups.WithPistols()
            && (!player.IsJumping() || player.IsJumpingWithJetboots())
            && !player.IsRolling();
    }

    /// <summary>
    /// Melee needs either no pistols or a zombie really near, so a close zombie is attacked even
    /// with pistols. Neither action starts during an attack or its cooldown, and shooting while
    /// airborne needs jetboots.
    /// </summary>
    private bool CanAttack() {
        return !IsAttacking()
            && !attackDelayTimer.IsRunning()
            && (!powerups.WithPistols() || Road.HasReallyNearbyZombie())
            && !player.IsJumping()
            && !player.IsRolling();
    }

    public void TryToAttackOrShoot() {
        if (CanAttack()) {
            attackTimer.Start();
        } else if (CanShoot()) {
            shootTimer.Start();
        }
    }

	private void StartAttack() {
		InstanceEvents.PushEvent(InstanceEvents.playerAttackBeginEvent.Setup());
	}

    private void StopAttack() {
        attackDelayTimer.Start();
        InstanceEvents.PushEvent(InstanceEvents.playerAttackEndEvent.Setup());
    }

    private void StartShoot() {
        powerups.pistols.DecreaseNumberOfBullets();
        InstanceEvents.PushEvent(InstanceEvents.playerShootingBeginEvent.Setup());
    }

    private void StopShoot() {
        // Reset stops the timer without firing its onStop callback, so the end event is pushed
        // here; this is what lets TryToShootZombies end a shot early.
        shootTimer.Reset();
        InstanceEvents.PushEvent(InstanceEvents.playerShootingEndEvent.Setup());
    }

    /// <summary>
    /// The nearby list is fetched only while shooting or when a zombie is really near, and a null
    /// list ends the call.
    /// </summary>
    public void DealZombies() {
        if (IsShooting() || Road.HasReallyNearbyZombie()) {
            List<Zombie> nearbyZombies = Road.GetNearZombies(player.GetTrack());
            if (nearbyZombies == null) {
                return;
            }
            foreach (var zombie in nearbyZombies) {
                TryToRageBashZombie(zombie);
            }
            if (IsShooting() && nearbyZombies.Count > 0) {
                TryToShootZombies(nearbyZombies);
            }
        }
    }

    private void TryToShootZombies(List<Zombie> nearbyZombies) {
        const int ZOMBIES_PER_SHOOT = 1;
        int zombiesKilled = 0;
        foreach (var zombie in nearbyZombies) {
            if (zombie.CanTakeShot()) {
                zombiesKilled++;
                zombie.TakeShot(SHOOT_DURATION);
                InstanceEvents.PushEvent(InstanceEvents.playerShotZombieEvent.Setup());
                // Since ZOMBIES_PER_SHOOT is 1, the first zombie that can take a shot ends the
                // shot. If none can, the shot lasts until its timer expires, and later Updates
                // retry.
                if (zombiesKilled >= ZOMBIES_PER_SHOOT) {
                    StopShoot();
                    break;
                }
            }
        }
    }

    private void TryToRageBashZombie(Zombie zombie) {
        // Only starts the rage-bash timer; while it runs, further qualifying zombies start
        // nothing.
        if (zombie.IsAlive() && zombie.HasReacted() && player.WithFuryAttack() && !IsRageBashing()) {
            rageBashTimer.Start();
        }
    }
}
