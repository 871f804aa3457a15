/*
 * Tests whether the player's box collider overlaps a box, then sorts a hit into none, over,
 * lateral or frontal by comparing the player's height with the box top. OnBlockActivate must run
 * before GetCollision, since it caches the box's z span that the early exits use. Box owns this
 * object and supplies its transform, size and lane.
 */
using UnityEngine;

public class BoxImpl
{
    /// <summary>
    /// Player heights up to 0.05 above the top still count as touching the box; heights more than
    /// 0.5 below the top count as beside or in front of it rather than on it.
    /// </summary>
    private const float DY_UPPER_TOLERANCE = 0.05f;
    private const float DY_BOTTOM_TOLERANCE = 0.5f;

    private Box box;
    private Transform transform;
    private Vector3 size;
    private Lane lane;
    /// <summary>
    /// Filled only by OnBlockActivate; until then both are 0.
    /// </summary>
    private float zMin;
    private float zMax;

    public BoxImpl(Box box, Transform transform, Lane lane)
    {
        this.box = box;
        this.transform = transform;
        this.size = box.boxSize;
        this.lane = lane;
    }

    public void SetLane(Lane lane)
    {
        this.lane = lane;
    }

    public CollisionBreakLoose GetCollision(BreakLoosePlayer player)
    {
        // Optimizations
        float playerHalfSizeZ = player.GetBoxCollider().size.z / 2;
        // If the player's z extent lies wholly before or after the cached span, there is no
        // contact and the finer tests are skipped.
        if (player.transform.position.z + playerHalfSizeZ < zMin){
            return new CollisionBreakLoose(CollisionType.NONE, player, box);
        }

        if (player.transform.position.z - playerHalfSizeZ > zMax){
            return new CollisionBreakLoose(CollisionType.NONE, player, box);
        }

        Vector3 position = player.GetPosition();
        Vector3 playerSize = player.GetBoxCollider().size;

        bool intersectsInX = this.IntersectsInX(position.x, playerSize.x);
        bool intersectsInZ = this.IntersectsInZ(position.z, playerSize.z);
        bool collided = intersectsInX && intersectsInZ;

        // Example with box top boxY = 2: player y 2.1 is past the upper tolerance, so NONE; y 1.8
        // is near the top and is placed on it as OVER; y 1.2 is under, giving LATERAL from another
        // lane, OVER if its rear edge is past the box's near edge, else FRONTAL.
        if (collided){
            float playerY = player.GetY();
            float boxY = GetY(player.GetZ());

            bool overOrUnderTheBox = OverOrUnderTheBox(playerY, boxY);
            if (overOrUnderTheBox){
                bool underTheBox = UnderTheBox(playerY, boxY);
                if (underTheBox){
                    bool differentLanes = (player.GetLane() != this.lane);
                    if (differentLanes)
                    {
                        return new CollisionBreakLoose(CollisionType.LATERAL, player, box);
                    }else{
                        bool passedTheFrontOfBox = PassedTheFrontOfBox(position.z, playerSize.z);
                        if (passedTheFrontOfBox){
                            return new CollisionBreakLoose(CollisionType.OVER, player, box, boxY);
                        }else{
                            return new CollisionBreakLoose(CollisionType.FRONTAL, player, box);
                        }
                    }
                }else{
                    // Near the top: a gap over 0.5 between the box top and the player's transform
                    // height is a frontal hit; otherwise the player is set exactly on the top.
                    float epsilon = 0.5f;

                    if (Mathf.Abs(boxY - player.transform.position.y) > epsilon){
						Debug.Log("Deveria ter subido: " + Mathf.Abs(boxY - player.transform.position.y).ToString());

                        return new CollisionBreakLoose(CollisionType.FRONTAL, player, box);
                    }else{
                        player.transform.position = new Vector3(player.GetX(), boxY, player.GetZ());
                        return new CollisionBreakLoose(CollisionType.OVER, player, box, boxY);
                    }
                }
            }
        }

        return new CollisionBreakLoose(CollisionType.NONE, player, box);
    }


    /// <summary>
    /// The z argument is ignored because a box is flat: its height is the top face, center y plus
    /// half the height, e.g. center 1 and size.y 2 give 2.
    /// </summary>
    public float GetY(float z)
    {
        return this.transform.position.y + this.size.y / 2;
    }

    private bool OverOrUnderTheBox(float playerY, float boxY)
    {
        return (playerY < boxY + DY_UPPER_TOLERANCE);
    }

    private bool UnderTheBox(float playerY, float boxY)
    {
        bool overOrUnderTheBox = (playerY < boxY - DY_BOTTOM_TOLERANCE);
        return overOrUnderTheBox;
    }

    /// <summary>
    /// True when the player's min-z edge is beyond the box's min-z edge, so a same-lane player
    /// below the top is treated as riding on it rather than hitting its face.
    /// </summary>
    private bool PassedTheFrontOfBox(float playerCenterZ, float playerSizeZ)
    {
        float playerHalfSizeZ = playerSizeZ / 2;
        float playerMinZ = playerCenterZ - playerHalfSizeZ;

        float boxHalfSizeZ = size.z / 2;
        float boxMinZ = this.transform.position.z - boxHalfSizeZ;

        bool passedTheFrontOfBox = (playerMinZ > boxMinZ);
        return passedTheFrontOfBox;
    }

    public bool IntersectsInX(float x, float sizeX)
    {
        return Intersects(transform.position.x, size.x, x, sizeX);
    }

    public bool IntersectsInZ(float z, float sizeZ)
    {
        return Intersects(transform.position.z, size.z, z, sizeZ);
    }

    /// <summary>
    /// A zero-size interval turns the overlap test into a closed point-in-span check.
    /// </summary>
    public bool ContainsZ(float z)
    {
        return Intersects(transform.position.z, size.z, z, 0.0f);
    }

    /// <summary>
    /// Assumes a player one unit tall: true only if y ± 0.5 lies wholly in the box's vertical span,
    /// e.g. box center 1 and size.y 2 span 0..2, so y 1.5 passes and y 1.6 fails.
    /// </summary>
    public bool ContainsY(float y)
    {
        float halfBoxSizeY = size.y / 2;
        float yMin = transform.position.y - halfBoxSizeY;
        float yMax = transform.position.y + halfBoxSizeY;

        float halfPlayerSizey = 0.5f;
        float playerMinY = y - halfPlayerSizey;
        float playerMaxY = y + halfPlayerSizey;

        return yMin <= playerMinY && yMax >= playerMaxY;
    }

    /// <summary>
    /// Builds closed intervals from center and size; spans that only touch at an edge count as
    /// intersecting.
    /// </summary>
    private bool Intersects(float center1, float size1, float center2, float size2)
    {
        float halfSize1X = size1 / 2;
        float min1X = center1 - halfSize1X;
        float max1X = center1 + halfSize1X;

        float halfSize2X = size2 / 2;
        float min2X = center2 - halfSize2X;
        float max2X = center2 + halfSize2X;

        return (min1X <= max2X) && (min2X <= max1X);
    }

    /// <summary>
    /// Caches the z span from the current position; it is not recomputed if the box moves
    /// afterwards.
    /// </summary>
    public void OnBlockActivate()
    {
        float z = transform.position.z;
        float halfZ = size.z / 2;
        this.zMin = z - halfZ;
        this.zMax = z + halfZ;
    }

}
