/*
 * Models one lane at a fixed x. Entities are kept in separate lists for platforms, zombies and
 * road obstacles, plus links to the neighbouring lanes. Add and Remove sort entities by their
 * runtime type. Platforms answer collision and surface-height queries, and zombies answer
 * proximity queries against the player.
 */
using UnityEngine;
using System.Collections.Generic;

public class Lane : ILane {

	private float x;
    /// <summary>
    /// Insertion order matters: collision and height lookups return the first matching platform.
    /// </summary>
    private IList<LanePlatform> platforms;
    private IList<Zombie> zombies;
    private IList<RoadObstacle> roadObstacles;
    private ILane laneOnTheLeft;
    private ILane laneOnTheRight;

    public Lane(float x) {
        this.x = x;
        laneOnTheLeft = null;
        laneOnTheRight = null;
        platforms = new List<LanePlatform>();
        zombies = new List<Zombie>();
        roadObstacles = new List<RoadObstacle>();
        Reset();
    }

    /// <summary>
    /// Links both ways through the helpers, which write back into the neighbours, so both arguments
    /// must be non-null.
    /// </summary>
    public Lane(float x, Lane laneOnTheLeft, Lane laneOnTheRight) : this(x) {
		AddLaneOnTheLeft(laneOnTheLeft);
		AddLaneOnTheRight(laneOnTheRight);
	}

    public float GetX() {
		return x;
	}

	public ILane GetLaneOnTheLeft() {
		return laneOnTheLeft;
	}

	public ILane GetLaneOnTheRight() {
		return laneOnTheRight;
	}

	/// <summary>
	/// Only platforms are cleared; zombies and road obstacles stay in their lists.
	/// </summary>
	public void Reset() {
        platforms.Clear();
	}

	/// <summary>
	/// An entity that is none of the three handled types is silently ignored.
	/// </summary>
	public void Add(LaneEntity obj) {
		if (obj is LanePlatform) {
            platforms.Add(obj as LanePlatform);
        }else if (obj is Zombie) {
			zombies.Add(obj as Zombie);
		}else if (obj is RoadObstacle){
            roadObstacles.Add(obj as RoadObstacle);
        }
    }

	public void Remove(LaneEntity obj) {
		if (obj is LanePlatform) {
            platforms.Remove(obj as LanePlatform);
        } else if (obj is Zombie) {
			zombies.Remove(obj as Zombie);
		}else if (obj is RoadObstacle) {
            roadObstacles.Remove(obj as RoadObstacle);
        }
    }

	/// <summary>
	/// Returns the first platform collision whose type is not NONE. If there is none, it builds a
	/// NONE collision with a null third argument.
	/// </summary>
	public CollisionBreakLoose GetCollision(BreakLoosePlayer player) {
        foreach (LanePlatform platform in platforms) {
            CollisionBreakLoose collision = platform.GetCollision(player);
            if (collision.GetCollisionType() != CollisionType.NONE)
            {
                return collision;
            }
        }
        return new CollisionBreakLoose(CollisionType.NONE, player, null);
	}

    private LanePlatform GetObjectThatContainsZ(float z)
    {
        foreach (LanePlatform platform in platforms)
        {
            if (platform.ContainsZ(z))
            {
                return platform;
            }
        }
        return null;
    }

    /// <summary>
    /// Only Box platforms are checked, and a box must contain both z and y.
    /// </summary>
    public LanePlatform GetObjectThatContainsZY(float z, float y)
    {
        foreach (LanePlatform platform in platforms)
        {
            if (platform is Box)
            {
                Box box = platform as Box;
                if (box.ContainsZ(z) && box.ContainsY(y))
                {
                    return platform;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The height is 0 when no platform covers z. Otherwise it is the first covering platform's
    /// surface height at z.
    /// </summary>
    public float GetHeight(float z) {
        LanePlatform platform = GetObjectThatContainsZ(z);
        return platform != null ? platform.GetY(z) : 0;
    }

    /// <summary>
    /// A new list is built on each call, so callers may keep or change it.
    /// </summary>
    public IList<IZombie> GetNearbyZombies(BreakLoosePlayer player) {
        List<IZombie> nearbyZombies = new List<IZombie>();
        foreach (Zombie zombie in zombies) {
            if (zombie.IsAliveAndInNearbyFrontOfPlayer(player)) {
                nearbyZombies.Add(zombie);
            }
        }
        return nearbyZombies;
	}
	
	public bool HasReallyNearbyZombie(BreakLoosePlayer player) {
		foreach (Zombie zombie in zombies) {
            if (zombie.IsAliveAndInReallyNearbyFrontOfPlayer(player)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Writing the back-link keeps the neighbour relation symmetric.
	/// </summary>
	private void AddLaneOnTheLeft(Lane lane) {
		laneOnTheLeft = lane;
		lane.laneOnTheRight = this;
	}

	private void AddLaneOnTheRight(Lane lane) {
		laneOnTheRight = lane;
		lane.laneOnTheLeft = this;
	}

    public void Display() {
	}
}
