/*
 * Carries the zombie that reacted to the player's approach, stored by Setup; it has no sound or
 * particle handling.
 */
using Subsystems.Roads;

public class ZombieReactedOnPlayerApproach : BreakLooseEvent
{
    private Zombie zombie;

    public ZombieReactedOnPlayerApproach() : base() {}

    public ZombieReactedOnPlayerApproach Setup(Zombie zombie)
    {
        this.zombie = zombie;
        return this;
    }

    public Zombie GetZombie()
    {
        return this.zombie;
    }
}
