/*
 * Records one collision between the player and a lane entity: its type, the entity and, for
 * landings, the surface height y and vertical speed vy. The shorter constructors default y and vy
 * to 0 and the entity to null. Whether the entity lies in the lane directly left or right of the
 * player's lane is worked out once, at construction.
 */
using UnityEngine;


/// <summary>
/// Classe que representa uma colisão entre o player e um objeto do jogo
/// </summary>
public class CollisionBreakLoose : PlayerEvent
{
    public CollisionBreakLoose(CollisionType type, BreakLoosePlayer player, ILaneEntity entity, float y, float vy) : base(player)
    {
        this.type = type;
        this.entity = entity;
        this.y = y;
        this.vy = vy;

        this.isLaneEntityOnTheLeft = false;
        this.isLaneEntityOnTheRight = false;

        // With no entity both side flags stay false; if a lane reference points at a destroyed
        // Unity object the flags also stay false, and the error is logged and reported.
        if (entity != null){
			try {
				this.isLaneEntityOnTheRight = (this.entity.GetLane() == this.GetPlayer().GetLane().GetLaneOnTheRight());
				this.isLaneEntityOnTheLeft  = (this.entity.GetLane() == this.GetPlayer().GetLane().GetLaneOnTheLeft());
			} catch (MissingReferenceException e) {
				Debug.Log ("Collision.cs: " + e.Message);
				GA.API.Error.NewEvent (GA_Error.SeverityType.critical, "Collision.cs: " + e.Message);
			}
        }
    }

    public CollisionBreakLoose(CollisionType type, BreakLoosePlayer player, ILaneEntity entity, float y) : this(type, player, entity, y, 0) { }

    public CollisionBreakLoose(CollisionType type, BreakLoosePlayer player, ILaneEntity entity) : this(type, player, entity, 0, 0) { }

    public CollisionBreakLoose(CollisionType type, BreakLoosePlayer player) : this(type, player, null, 0, 0) { }

    public CollisionType GetCollisionType()
    {
        return this.type;
    }

    public ILaneEntity GetLaneEntity()
    {
        return this.entity;
    }

    public float GetY()
    {
        return this.y;
    }

    public float GetVy()
    {
        return this.vy;
    }

    public bool IsDeadly()
    {
        return this.type == CollisionType.FRONTAL;
    }

    public bool IsLaneEntityOnTheLeft()
    {
        return this.isLaneEntityOnTheLeft;
    }

    public bool IsLaneEntityOnTheRight()
    {
        return this.isLaneEntityOnTheRight;
    }

    /// <summary>
    /// The first match wins, in the order Box, IRoadObstacle, IZombie; a null entity matches none
    /// of them and yields NONE.
    /// </summary>
    public EntityType GetEntityType()
    {
        if (this.entity is Box)
        {
            return EntityType.BOX;
        }
        else if (this.entity is IRoadObstacle)
        {
            return EntityType.ROAD_OBSTACLE;
        }
        else if (this.entity is IZombie)
        {
            return EntityType.ZOMBIE;
        }
        else
        {
            return EntityType.NONE;
        }
    }

    private CollisionType type;
    private ILaneEntity entity;
    private float y;
    private float vy;
    private bool isLaneEntityOnTheRight;
    private bool isLaneEntityOnTheLeft;
}
