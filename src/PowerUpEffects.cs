/*
 * Tracks the player's power-ups during a run. PowerUpEffects owns one of each effect: three
 * TimeEffect timers (magnetic, skyrunner, fury attack) ticked by DoUpdate, and Pistols, which
 * counts bullets. When a timer runs out or the last bullet is spent, the effect deactivates itself
 * and calls OnPowerupEffectEnd, which pushes the matching end event. FuryAttack is also a charge
 * meter: kills pump it, the charge drains over time, and a full meter starts the timed attack.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Charge counts in ticks: each kill adds 10 and the meter is full at 100, so ten quick kills fill
/// it.
/// </summary>
public class FuryAttack : TimeEffect
{
    private int zombiesKilled;
    private int zombiesToFury;
    private int tickPerZombieKill = 10;
    private float lastKill = 0;
    /// <summary>
    /// Seconds without a kill before one tick drains away.
    /// </summary>
    private float lastKillSum = 1;

    public FuryAttack(float duration, PowerUpEffects powerups) : base(duration, powerups)
    { 
        zombiesToFury = 10 * tickPerZombieKill;
        Init();
    }

    void Init()
    {
        zombiesKilled = 0; 
        lastKill = 0;
    }

    /// <summary>
    /// Kills during an active attack add nothing; each counted kill restarts the drain timer.
    /// </summary>
    public void PumpFuryAttack() 
    {
        if (!IsActive())
        {
            zombiesKilled += tickPerZombieKill;
            lastKill = 0;
        }
    }

    public override void Update(float deltaTime)
    {
        lastKill += deltaTime;
        base.Update(deltaTime);
    }

    public bool ShouldActivate()
    {
        return !IsActive() && (zombiesKilled >= zombiesToFury);
    }

    /// <summary>
    /// Also clears the charge, so after an attack the meter starts from zero.
    /// </summary>
    public override void Deactivate()
    {
        Game.GetGame().guiController.inGamePanel.BlinkEnergyDrinkButton();
        base.Deactivate();
        Init();
    }

    /// <summary>
    /// Draining happens here, not in Update: each call at least a second after the last kill or
    /// drain removes one tick, so the rate follows how often the meter is read; 30 ticks read once
    /// a second go 29, 28 and so on.
    /// </summary>
    public override float GetPercentage()
    {
        if(zombiesKilled > 0 && lastKill >= lastKillSum)
        {
            lastKill = 0;
            zombiesKilled--;
        }
        if (IsActive())
        {
            return base.GetPercentage();
        }
        // Example: 40 ticks of 100 read as 0.4.
        return (1f * zombiesKilled) / zombiesToFury;
    }
}

public class Pistols : PowerUpEffect
{
    private int numberOfBullets;
    private int maxNumberOfBullets;
    private PowerUpEffects powerups;

    public Pistols(PowerUpEffects powerups)
    {
        this.powerups = powerups;
    }

    public bool IsActive()
    {
        return numberOfBullets > 0;
    }

    /// <summary>
    /// The amount sets both current and maximum, so a new pack refills the pistols rather than
    /// adding to them.
    /// </summary>
    public void PickAmmoPack()
    {
        Game game = GameObject.Find("_Game").GetComponent<Game>();
        if (game.initialGameState == Game.InitialGameState.TUTORIAL && !Tutorial.IsFinished())
        {
            // The tutorial gives two bullets, which are then the maximum.
            numberOfBullets = maxNumberOfBullets = 2;
        }
        else
        {
            numberOfBullets = maxNumberOfBullets = BaseData.GetPowerupAmount(0);
        }
    }

    public void Deactivate()
    {
        numberOfBullets = 0;
    }

    public void DecreaseNumberOfBullets()
    {
        this.DecreaseNumberOfBullets(1);
    }

    /// <summary>
    /// Spending several bullets can take the count below zero, and Deactivate then sets it back to
    /// 0 before the owner is notified.
    /// </summary>
    public void DecreaseNumberOfBullets(int val)
    {
        numberOfBullets -= val;
        if (numberOfBullets <= 0)
        {
            Deactivate();
            powerups.OnPowerupEffectEnd(this);
        }
    }

    public float GetRemainingAmount()
    {
        return numberOfBullets;
    }

    public float GetPercentage()
    {
        // The maximum is 0 until the first pickup sets it, which makes the ratio undefined.
        return ((float) numberOfBullets)/maxNumberOfBullets;
    }
}

public class PowerUpEffects
{
    /// <summary>
    /// ResetPowerupsTime replaces all four instances, so references taken earlier keep pointing at
    /// the old ones.
    /// </summary>
    public TimeEffect magnetic;
    public TimeEffect skyrunner;
    public Pistols pistols;
    public FuryAttack furyAttack;

    /// <summary>
    /// powerups holds all four effects for Deactivate; timedPowerups holds only the timers DoUpdate
    /// ticks, since Pistols has no clock.
    /// </summary>
    private List<PowerUpEffect> powerups;
    private List<TimeEffect> timedPowerups;
    private bool cancelledFuryAttack;

    public PowerUpEffects()
    {
        ResetPowerupsTime();
    }

    /// <summary>
    /// Durations come from GetPowerupAmount indices 1, 2 and 3; index 0 is the bullet count that
    /// Pistols reads.
    /// </summary>
    public void ResetPowerupsTime()
    {
        float magneticDuration  = BaseData.GetPowerupAmount(1);
        float skyrunnerDuration = BaseData.GetPowerupAmount(2);
        float furyAttackDuration= BaseData.GetPowerupAmount(3);

        cancelledFuryAttack = false;
        magnetic = new TimeEffect(magneticDuration, this);
        skyrunner = new TimeEffect(skyrunnerDuration, this);
        pistols = new Pistols(this);
        furyAttack = new FuryAttack(furyAttackDuration, this);

        timedPowerups = new List<TimeEffect>();
        timedPowerups.Add(furyAttack);
        timedPowerups.Add(magnetic);
        timedPowerups.Add(skyrunner);

        powerups = new List<PowerUpEffect>();
		powerups.Add(furyAttack);
		powerups.Add(magnetic);
		powerups.Add(skyrunner);
        powerups.Add(pistols);
    }

    public void DoUpdate(float deltaTime)
    {
        foreach (TimeEffect powerup in timedPowerups)
        {
            powerup.Update(deltaTime);
        }
    }

    /// <summary>
    /// Matches by reference: fury attack pushes its own end event, and the others push a
    /// deactivation event with their power-up type.
    /// </summary>
    public void OnPowerupEffectEnd(PowerUpEffect powerup)
    {
        if(powerup == furyAttack)
        {
            InstanceEvents.PushEvent(InstanceEvents.furyAttackEndEvent.Setup());
        }
        else if(powerup == pistols)
        {
            InstanceEvents.PushEvent(InstanceEvents.powerupDeactivatedEvent.Setup(PowerUpType.double_pistols));
        }
        else if(powerup == skyrunner)
        {
			InstanceEvents.PushEvent(InstanceEvents.powerupDeactivatedEvent.Setup(PowerUpType.jet_boots));
        }
        else if(powerup == magnetic)
        {
			InstanceEvents.PushEvent(InstanceEvents.powerupDeactivatedEvent.Setup(PowerUpType.magnetic_backpack));
        }
    }

    /// <summary>
    /// Pushes the end event here because Deactivate does not call OnPowerupEffectEnd; the flag
    /// records the cancel for a later poll.
    /// </summary>
    public void CancelFuryAttack()
    {
        furyAttack.Deactivate();
        cancelledFuryAttack = true;
        InstanceEvents.PushEvent(InstanceEvents.furyAttackEndEvent.Setup());
    }

    /// <summary>
    /// Reading the flag clears it, so only the first call after a cancel returns true.
    /// </summary>
    public bool IsCancelledFuryAttack()
    {
        if (cancelledFuryAttack)
        {
            cancelledFuryAttack = false;
            return true;
        }

        return false;
    }

    public void Deactivate()
    {
        foreach (PowerUpEffect powerup in powerups)
        {
            powerup.Deactivate();
        }
    }

    /// <summary>
    /// instant_rage adds a stored drink instead of starting an effect; the pick event is pushed for
    /// every type, none included.
    /// </summary>
    public void PickPowerup(PowerUpType type)
    {
        switch(type)
        {
            case PowerUpType.double_pistols:
                pistols.PickAmmoPack();
                break;
            case PowerUpType.instant_rage:
                Sound.PlayEnergyDrinkPick();
                BaseData.inventory.CreditInstantRage(1);
                Game.GetGame().guiController.inGamePanel.guiPowerups.BlinkEnergyDrinkNumber();
                break;
            case PowerUpType.magnetic_backpack:
                magnetic.Activate();
                break;
            case PowerUpType.jet_boots:
                skyrunner.Activate();
                break;
        }

        InstanceEvents.PushEvent(InstanceEvents.powerupPickEvent.Setup(type));
    }

    public void DrinkEnergyDrink()
    {
        // The && means a drink is debited only when no attack is running.
        if (!furyAttack.IsActive() && BaseData.inventory.DebitInstantRage(1))
        {
            this.ActivateFuryAttack(FuryAttackReason.DRINK);
        }
    }

    public int GetNumberOfEnergyDrinks()
    {
        return BaseData.inventory.GetInstantRages();
    }

    /// <summary>
    /// Pumping first means the kill that reaches the threshold starts the attack at once.
    /// </summary>
    public void PumpFuryAttack()
    {
        furyAttack.PumpFuryAttack();
        if (furyAttack.ShouldActivate())
        {
            ActivateFuryAttack(FuryAttackReason.ZOMBIE);
        }
    }

    public void ActivateFuryAttack(FuryAttackReason reason)
    {
        furyAttack.Activate();
        InstanceEvents.PushEvent(InstanceEvents.furyAttackBeginEvent.Setup(reason));
    }

    public bool WithAny()
    {
        return WithPistols() || WithFuryAttack() || WithMagnetic() || WithSkyrunner();
    }

    public bool WithPistols()
    {
        return pistols.IsActive();
    }

    public bool WithFuryAttack()
    {
        return furyAttack.IsActive();
    }

    public bool WithMagnetic()
    {
        return magnetic.IsActive();
    }

    public bool WithSkyrunner()
    {
        return skyrunner.IsActive();
    }
}

/// <summary>
/// A countdown effect, active while timeLeft is above 0; timeLeft starts at 0, so a new timer is
/// inactive until Activate.
/// </summary>
public class TimeEffect : PowerUpEffect
{
    float duration;
    float timeLeft;
    PowerUpEffects powerups;

    public TimeEffect(float duration, PowerUpEffects powerups)
    {
        this.duration = duration;
        this.powerups = powerups;
    }

    /// <summary>
    /// Example: a 5 s duration ticked by 2 s goes 3, 1, then -1, where it deactivates to 0 and
    /// notifies the owner once.
    /// </summary>
    public virtual void Update(float deltaTime)
    {
        if (IsActive())
        {
            DecreaseTimeLeft(deltaTime);
            if(!HasTimeLeft())
            {
                Deactivate();
                powerups.OnPowerupEffectEnd(this);
            }
        }
    }

    public bool IsActive()
    {
        return HasTimeLeft();
    }
    
    void DecreaseTimeLeft(float deltaTime)
    {
        timeLeft -= deltaTime;
    }

    bool HasTimeLeft()
    {
        return timeLeft > 0;
    }

    /// <summary>
    /// Activating again resets to the full duration instead of adding to the time left.
    /// </summary>
    public virtual void Activate()
    {
        timeLeft = duration;
    }
    
    public virtual void Deactivate()
    {
        timeLeft = 0;
    }

    public virtual float GetPercentage()
    {
        return timeLeft / duration;
    }

    public virtual float GetRemainingAmount()
    {
        return timeLeft;
    }
}
