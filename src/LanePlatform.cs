/*
 * A lane entity the player can stand on, exposing its collision test, z coverage and surface
 * height.
 */
using UnityEngine;

public abstract class LanePlatform : LaneEntity
{
    public abstract CollisionBreakLoose GetCollision(BreakLoosePlayer player);

    public abstract bool ContainsZ(float z);

    public abstract float GetY(float z);

    protected LanePlatform() { }

    protected void Awake()
    {
        base.Awake();
    }
}
