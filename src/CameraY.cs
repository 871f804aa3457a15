/*
 * Eases the camera's height toward a target chosen from the player's state. ComputePlayerStatus
 * must run first each frame, because the target and the lerp rate read the ground height and flags
 * it updates.
 */
using Core;
using UnityEngine;

public class CameraY
{
	const float DY_CAMERA_PLAYER = 3;
	const float DY_CAMERA_ROLL = 1;
	const float LERP_Y = 8f;
	const float LERP_Y_ON_RAMP = 3.6f;

	BreakLoosePlayer player;
	BreakLooseCamera camera;
	float lastGroundHeightThatWasTouched;
	bool playerIsOnRamp;
	bool playerIsFallingFromBus;

	public CameraY(BreakLoosePlayer player, BreakLooseCamera camera)
	{
		this.player = player;
		this.camera = camera;
	}

	public float CalculateNewY(float deltaTime)
	{
		ComputePlayerStatus();
		return Mathf.Lerp(camera.GetY(), GetWantedY(), GetLerp() * deltaTime);
	}

	float GetWantedY()
	{
		// By default the target is 3 above the last ground touched, so ordinary jumps don't lift
		// the camera. Jetboot and super jumps follow the player at +1.5. Falling below that ground
		// pins the target at 3. Rolling on the ground uses player Y + 2.
		float wantedY = lastGroundHeightThatWasTouched + DY_CAMERA_PLAYER;
		if(player.IsJumpingWithJetboots() || player.IsSuperJumping())
		{
			wantedY = player.GetY() + DY_CAMERA_PLAYER/2;
		}
		else if(playerIsFallingFromBus)
		{
			wantedY = DY_CAMERA_PLAYER;
		}
		else if(player.IsRolling() && player.IsOnGround())
		{
			wantedY = player.GetY() + DY_CAMERA_ROLL +1;
		}

		return wantedY;
	}

	float GetLerp()
	{
		return playerIsOnRamp ? LERP_Y_ON_RAMP : LERP_Y;
	}

	void ComputePlayerStatus()
	{
		bool playerIsOnGround = player.IsOnGround();
		if(playerIsOnGround)
		{
			lastGroundHeightThatWasTouched = player.GetY();
		}
		// On-ground heights strictly between 0 and 2.8 count as a ramp and switch to the slower
		// 3.6 rate.
		playerIsOnRamp = playerIsOnGround && 0f < player.GetY() && player.GetY() < 2.8f;
		playerIsFallingFromBus = !playerIsOnGround && player.GetY() < lastGroundHeightThatWasTouched;
	}
}
