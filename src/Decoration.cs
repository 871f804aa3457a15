/*
 * A decoration piece joined end to end with others by moving it so its _in marker lands on the
 * previous piece's _out marker; InZ tests whether a z lies between its own markers.
 */
using UnityEngine;

public class Decoration : MonoBehaviour 
{
	public	Transform		_in;
	public	Transform		_out;

	public float GetZ()
	{
		return _out.position.z;
	}

	public void AppendAfter(Decoration decoration)
	{
		transform.position += decoration._out.position - _in.position;
	}

	public bool InZ(float z)
	{
		return (_in.position.z <= z && _out.position.z >= z);
	}

	public void Drop()
	{
		Pool.DropObject (gameObject);
	}

	public string GetName()
	{
		return gameObject.name;
	}
}
