/*
 * A base behaviour that reads and sets world position through the transform, sets rotation from
 * Euler angles, and assigns a layer to a whole object hierarchy.
 */
using UnityEngine;

public class BreakLooseObject : Core.BaseBehaviour
{
    public BreakLooseObject() { }

    public float GetX()
    {
        return this.transform.position.x;
    }

    public float GetY()
    {
        return this.transform.position.y;
    }

    /// <summary>
    /// Virtual, unlike the other getters, so subclasses can report a different z.
    /// </summary>
    public virtual float GetZ()
    {
        return this.transform.position.z;
    }

    public Vector3 GetPosition()
    {
        return this.transform.position;
    }

    /// <summary>
    /// Each setter rebuilds the vector because transform.position returns a copy, so one component
    /// can't be assigned in place.
    /// </summary>
    public void SetX(float x)
    {
        this.transform.position = new Vector3(x, this.transform.position.y, this.transform.position.z);
    }

    public void SetY(float y)
    {
        this.transform.position = new Vector3(this.transform.position.x, y, this.transform.position.z);
    }

    public void SetZ(float z)
    {
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, z);
    }

    public void SetPosition(Vector3 position)
    {
        this.transform.position = position;
    }

    public void SetRotation(Vector3 euler)
    {
        this.transform.rotation = Quaternion.Euler(euler);
    }

    /// <summary>
    /// Recurses depth-first over every child, so the named layer is applied to the whole subtree
    /// under go.
    /// </summary>
    public static void SetLayerRecursively(GameObject go, string layerName)
    {
        go.layer = LayerMask.NameToLayer(layerName);

        foreach (Transform child in go.transform)
        {
            SetLayerRecursively(child.gameObject, layerName);
        }
    }

}
