/*
 * Eases the camera's X toward the player. On track 0 or track 2 the target is shifted 0.5 toward
 * the middle track.
 */
using Core;
using UnityEngine;

public class CameraX
{
	const float CAMERA_OFFSET_X = 0.5f;
	const float LERP_X			= 9f;
	
	BreakLoosePlayer player;
	BreakLooseCamera camera;
	
	public CameraX(BreakLoosePlayer _player, BreakLooseCamera _camera)
	{
		player = _player;
		camera = _camera;
	}
	
	public float CalculateNewX(float deltaTime)
	{
		float wantedX = GetWantedX();
		// Mathf.Lerp clamps its factor to 1, so at 60 fps the camera closes 15% of the gap each
		// frame.
		return Mathf.Lerp(camera.GetX(), wantedX, LERP_X * deltaTime);
	}
	
	float GetWantedX()
	{
		float x;
		if(player.GetTrack() == 0){
			x = player.GetX() + CAMERA_OFFSET_X;
		}else if(player.GetTrack() == 2){
			x = player.GetX() - CAMERA_OFFSET_X;
		}else{
			x = player.GetX();
		}
		
		return x;
	}
}
