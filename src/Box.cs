/*
 * A lane box obstacle that forwards collision and height queries to a BoxImpl built in Init, and
 * hides itself when exploded.
 */
using UnityEngine;

public class Box : LanePlatform
{
    public Vector3 boxSize;

    private BoxImpl boxImpl;

    public Box() { }

    // Use this for initialization
    void Awake()
    {
        base.Awake();
    }

    public override void Init(Lanes lanes)
    {
        base.Init(lanes);
        // Built after base.Init so GetLane() returns the assigned lane; BoxImpl keeps that lane
        // and a copy of boxSize, so later lane changes reach it only through SetLane.
        boxImpl = new BoxImpl(this, this.transform, GetLane());
    }

    public override void Explode()
    {
		Game.GetGame().effects.Play("CFXM2_GroundRockHit", this.transform.position);
		       
        this.gameObject.SetActive(false);
        // Taking it out of the lane stops collision queries from finding it while it is hidden.
        lane.Remove(this);
    }

    public override void OnBlockActivate()
    {
        base.OnBlockActivate();
        // The base call lists the box in its lane first, then BoxImpl caches the z span its early
        // exits use.
        boxImpl.OnBlockActivate();
    }

    public override void OnBlockDeactivate()
    {
        base.OnBlockDeactivate();
        this.gameObject.SetActive(true);
    }


    public override CollisionBreakLoose GetCollision(BreakLoosePlayer player)
    {
        return boxImpl.GetCollision(player);
    }

    public override bool ContainsZ(float z)
    {
        return boxImpl.ContainsZ(z);
    }

    public bool ContainsY(float y)
    {
        return boxImpl.ContainsY(y);
    }

    public override float GetY(float z)
    {
        return boxImpl.GetY(z);
    }


}
