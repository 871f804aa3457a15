/*
 * Keeps the camera behind the player in Z, at 3.9 normally or 6.5 while dying.
 */
using Core;
using UnityEngine;

public class CameraZ
{
	const float DZ_CAMERA_PLAYER = 3.9f;
	const float DZ_CAMERA_PLAYER_ON_DEATH	= 6.5f;
	const float LERP_Z						= 15f;
	const float LERP_Z_ON_DEATH				= 0.038f;

	BreakLoosePlayer player;
	BreakLooseCamera camera;

	public CameraZ(BreakLoosePlayer player, BreakLooseCamera camera)
	{
		this.player = player;
		this.camera = camera;
	}

	public float CalculateNewZ(float deltaTime)
	{
		float z = camera.GetZ();
		float wantedZ = GetWantedZ();
		
		// Multiplication binds before the conditional, so only LERP_Z is scaled by deltaTime.
		// While dying, the factor is a fixed 0.038 per frame, giving a slow pull-back.
		return Mathf.Lerp(z, wantedZ, player.IsDying() ? LERP_Z_ON_DEATH : LERP_Z * deltaTime);
	}

	float GetWantedZ()
	{
		float dz_camera_player = player.IsDying() ? DZ_CAMERA_PLAYER_ON_DEATH : DZ_CAMERA_PLAYER;
		return player.GetZ() - dz_camera_player;
	}
}
