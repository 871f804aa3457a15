/*
 * Zombie approach event whose handling calls Sound.PlayGritoZumbi.
 */
using UnityEngine;

public class ZombieScreamOnPlayerApproach : BreakLooseEvent
{
    public ZombieScreamOnPlayerApproach() : base(){}

    public override void UpdateSound()
    {
        Sound.PlayGritoZumbi();
    }
}
