/*
 * Zombie death event holding the zombie, how it died and the game time of Setup; handling it plays
 * the zombie death sound.
 */
using Subsystems.Roads;

public class ZombieKilledEvent : BreakLooseEvent
{
    private Zombie zombie;
    private ZombieDeathType deathType;

    public float time { get; set; }

    public ZombieKilledEvent() : base() {}

    public ZombieKilledEvent Setup(Zombie zombie, ZombieDeathType deathType)
    {
        this.zombie = zombie;
        this.deathType = deathType;
        // Stamped with Unity's Time.time, the seconds since the game started, when Setup runs.
        this.time = UnityEngine.Time.time;

        return this;
    }
    
    public Zombie GetZombie()
    {
        return this.zombie;
    }
    
    public ZombieDeathType GetDeathType()
    {
        return this.deathType;
    }

    public override void UpdateSound()
    {
        Sound.PlayZombieDeath();
    }
}
