using UnityEngine;
using Core;

public class SwitchTexture : BaseBehaviour 
{
	public GameObject objeto;
	public Vector2[] offsets;

	protected override void OnEnable() {

 
		// Choose a random offset for our texture and apply it to the sprite
		int idx = UnityEngine.Random.Range(0, offsets.Length);
		objeto.renderer.material.mainTextureOffset = offsets[idx];
	}
}
