/*
 * Resolves the player's collision with lane platforms and routes the result: landings go to the
 * jumper, lateral hits to the lane switcher, and every other hit to the damage taker. With no hit,
 * it decides whether the player walked off a surface or sank below ground. It remembers the
 * surface last landed on, so a landing is reported once per surface.
 */
using UnityEngine;


public class CollisionManager
{
	private const float GROUND_HEIGHT = 0f;

    public CollisionManager(BreakLoosePlayer player, Jumper jumper, LaneSwitcher laneSwitcher, DamageTaker damageTaker)
    {
        this.player         = player;
        this.jumper         = jumper;
        this.laneSwitcher   = laneSwitcher;
        this.damageTaker    = damageTaker;
        Reset();
    }

    public void Reset()
    {
        this.currentSurface = null;
    }

    public void DealLanePlatformCollision()
    {
        ILane lane = laneSwitcher.GetLane();
        ILane nextLane = laneSwitcher.GetNextLane();

        CollisionBreakLoose collision = GetCollision(lane, nextLane);
        ILaneEntity entity = collision.GetLaneEntity();
        if (collision.GetCollisionType() == CollisionType.NONE)
        {
            OnNoCollision();
        }
        else if (collision.GetCollisionType() == CollisionType.OVER)
        {
            // currentSurface changes only here and in Reset, so standing on the same entity in
            // later calls does not report the landing again.
            if (entity != (ILaneEntity)this.currentSurface)
            {
                this.currentSurface = entity;
                this.jumper.OnSurfaceLand(collision.GetY(), collision.GetVy());
            }
        }
        else
        {
            if (collision.GetCollisionType() == CollisionType.LATERAL){
                this.laneSwitcher.OnLaneCollision();
            }else if (collision.GetCollisionType() == CollisionType.FRONTAL){
                // Exploding the entity still leaves the hit to be passed to damageTaker below.
                if (player.WithFuryAttack()){
                    collision.GetLaneEntity().Explode();
                }
            }

            this.damageTaker.Hit(collision);
        }
    }

    private CollisionBreakLoose GetCollision(ILane lane, ILane nextLane)
    {
        CollisionBreakLoose collision = null;
        if (nextLane == null)
        {
            collision = lane.GetCollision(player);
        }
        else
        {
            // The next lane is asked first; the current lane is used only when it returns null,
            // not when it returns a NONE collision.
            collision = nextLane.GetCollision(player);

            if (collision == null){
                collision = lane.GetCollision(player);
            }

        }
        return collision;
    }

    public void OnNoCollision()
    {
        float playerY = player.GetPosition().y;

        // Example with lane height 0: a grounded player at y 2, having left a box, falls; a player
        // at y -0.1 is landed back at height 0 with no vertical speed.
        bool fell = playerY > GetLaneHeight() && player.IsOnGround();
        bool ongoing = playerY < GROUND_HEIGHT;
        if (fell){
            jumper.Fall();
        }else if (ongoing){
            jumper.OnSurfaceLand(0.0f, 0.0f);
        }
    }

    private float GetLaneHeight()
    {
        return (laneSwitcher.GetLane().GetHeight(player.GetPosition().z));
    }

    private BreakLoosePlayer player;
    private Jumper jumper;
    private LaneSwitcher laneSwitcher;
    private DamageTaker damageTaker;
    private ILaneEntity currentSurface;
}
