/*
 * A sloped lane platform whose height rises linearly by boxSize.y over boxSize.z, centred on its
 * transform. OnBlockActivate caches its x and z bounds, which GetCollision, ContainsX and
 * ContainsZ rely on. A hit either places the player on the slope with a matching vertical speed
 * or, from another lane past the entry, counts as lateral.
 */
using UnityEngine;

/// <summary>
/// Classe responsável pela construção de Rampas no jogo
/// </summary>
public class Ramp : LanePlatform
{
    public Ramp() { }

    public Vector3 boxSize;
    private float xMin;
    private float xMax;
    private float zMin;
    private float zMax;

    void Awake()
    {
        base.Awake();
    }

    public override CollisionBreakLoose GetCollision(BreakLoosePlayer player)
    {
        // These early exits test the player's centre z, not its extent.
        if (player.transform.position.z < zMin)
        {
            return new CollisionBreakLoose(CollisionType.NONE, player, this);
        }
        else if (player.transform.position.z > zMax)
        {
            return new CollisionBreakLoose(CollisionType.NONE, player, this);
        }

        Vector3 position = player.GetPosition();
        Vector3 playerSize = player.GetBoxCollider().size;

        float tol = 3.0f;
        float epsilon = 0.1f;
        // True for any height at or below the surface plus 0.1, so being under the slope also
        // counts.
        bool onTop = position.y <= this.GetY(position.z) + epsilon;
        bool sameLane = (player.GetLane() == this.GetLane());

        bool collided = this.ContainsX(position.x) && this.IntersectsInZ(position.z, playerSize.z) && onTop;
        if (collided)
        {
            // Within 3 units of the low-z edge, a player from another lane can still mount the
            // ramp.
            if (sameLane || position.z <= zMin + tol)
            {
                float y = GetY(player.GetZ());
                float vy = GetVy(player.GetVz());
                player.transform.position = new Vector3(player.GetX(), y, player.GetZ());
                return new CollisionBreakLoose(CollisionType.OVER, player, this, y, vy);
            }
            else
            {
                return new CollisionBreakLoose(CollisionType.LATERAL, player, this);
            }
        }
        return new CollisionBreakLoose(CollisionType.NONE, player, this);
    }

    public override void OnBlockActivate()
    {
        base.OnBlockActivate();
        float x = this.transform.position.x;
        float z = this.transform.position.z;

        float halfX = this.boxSize.x / 2;
        float halfZ = this.boxSize.z / 2;

        this.xMin = x - halfX;
        this.xMax = x + halfX;
        this.zMin = z - halfZ;
        this.zMax = z + halfZ;
    }

    public bool ContainsX(float x)
    {
        return xMin <= x && x <= xMax;
    }

    public override bool ContainsZ(float z)
    {
        return zMin <= z && z <= zMax;
    }

    public bool IntersectsInZ(float z, float sizeZ)
    {
        return Intersects(transform.position.z, this.boxSize.z, z, sizeZ);
    }

    private bool Intersects(float center1, float size1, float center2, float size2)
    {
        float halfSizeZ1 = size1 / 2;
        float min1Z = center1 - halfSizeZ1;
        float max1Z = center1 + halfSizeZ1;

        float halfSize2Z = size2 / 2;
        float min2Z = center2 - halfSize2Z;
        float max2Z = center2 + halfSize2Z;

        return (min1Z <= max2Z) && (min2Z <= max1Z);
    }

    public override float GetY(float z)
    {
        float slope = (this.boxSize.y / this.boxSize.z);

        float y0 = this.transform.position.y;
        float z0 = this.transform.position.z;

        // Example: boxSize (2,2,10) centred at y 1, z 50 gives slope 0.2, so y is 0 at z 45, 1 at
        // z 50 and 2 at z 55.
        float y = slope * (z - z0) + y0;

        return y;
    }

    public float GetVy(float vz)
    {
        float height = this.boxSize.y;
        float base_distance = this.boxSize.z;
        // Vertical speed along the slope, e.g. vz 10 on a ramp 2 high and 10 long gives vy 2.
        float vy = height * vz / base_distance;

        return vy;
    }


}
