using UnityEngine;
using Core;

public class SwithTextureOffset : BaseBehaviour 
{
	public GameObject objeto; // set in inspector
	public Vector2[] offsets; // add to inspector as a property

	protected override void OnEnable() 
	{
		if(objeto == null)
			return;
 
		// Choose a random offset for our texture and apply it to the sprite
		int idx = UnityEngine.Random.Range(0, offsets.Length);
		objeto.renderer.material.mainTextureOffset = offsets[idx];
	}
}
