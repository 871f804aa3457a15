using UnityEngine;

[System.Serializable]
public class ChangeOffsets 
{
	public float x;
	public float y;
}

public class ChangeOffset : MonoBehaviour {

	/// <summary>
	/// Offsets kept for editing in the inspector; this component has no behaviour.
	/// </summary>
	public ChangeOffsets[] changeOffsets;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
