/*
 * Produces brief camera jitter. A start method picks an amplitude and the axes to disturb, then
 * restarts a 0.2 s timer. While IsShaking is true, the camera passes its eased position through
 * ShakePosition to get it offset. The timer only advances inside ShakePosition, so the shake lasts
 * 0.2 s of the frames in which it is actually applied.
 */
using Core;
using System;
using UnityEngine;

public class CameraShaker
{
    const float SHAKE_DURATION						= 0.2f;
	const float SHAKE_AMPLITUDE_PLAYER_HIT			= 0.25f;
	const float SHAKE_AMPLITUDE_PLAYER_DEATH		= 0.25f;
	const float SHAKE_AMPLITUDE_SURFACE_LAND		= 0.08f;
	const float SHAKE_AMPLITUDE_SURFACE_LAND_FURY	= 0.12f;

	BreakLoosePlayer player;
	
	Timer shakeTimer;
	float shakeAmplitude;	
	bool shakingInX;
	bool shakingInY;
	bool shakingInZ;

	public CameraShaker(BreakLoosePlayer player)
	{
		this.player = player;
        shakeTimer = new Timer(SHAKE_DURATION);
	}

	public void Reset()
	{
		shakeTimer.Reset();
	}

	public bool IsShaking()
	{
		return shakeTimer.IsRunning();
	}

	public void StartPlayerDeathShake()
	{		
		StartShakingInXYZ(SHAKE_AMPLITUDE_PLAYER_DEATH);
	}

	public void StartPlayerHitShake()
	{		
		StartShakingInXYZ(SHAKE_AMPLITUDE_PLAYER_HIT);
	}

	/// <summary>
	/// All three axis flags are written on every start. This way a hit shake fully replaces a
	/// Y-only landing shake, and the reverse.
	/// </summary>
	void StartShakingInXYZ(float shakeAmplitude)
	{
		shakingInX = true;
		shakingInY = true;
		shakingInZ = true;
		InitShake(shakeAmplitude);
	}

	public void StartSurfaceLandShake()
	{		
		// With fury, the landing shake uses 0.12 instead of 0.08.
		float amplitude = player.WithFuryAttack() ? SHAKE_AMPLITUDE_SURFACE_LAND_FURY : SHAKE_AMPLITUDE_SURFACE_LAND;
		StartShakingInY(amplitude);
	}

	void StartShakingInY(float shakeAmplitude)
	{
		shakingInX = false;
		shakingInY = true;
		shakingInZ = false;
		InitShake(shakeAmplitude);
	}

	void InitShake(float shakeAmplitude)
	{
		shakeTimer.Start();
		this.shakeAmplitude = shakeAmplitude;
	}

	public Vector3 ShakePosition(Vector3 shakeCenter, float deltaTime)
	{
		shakeTimer.Update(deltaTime);
		// insideUnitSphere returns a vector of length at most 1, so the offset never exceeds the
		// amplitude (for example 0.25 for a hit). Disabled axes are dropped after the draw rather
		// than drawn separately.
		Vector3 shakeVariation = shakeAmplitude * UnityEngine.Random.insideUnitSphere;
		
		float x = 0f;
		float y = 0f;
		float z = 0f;
		if(shakingInX)
		{
			x = shakeVariation.x;
		}
		if(shakingInY)
		{
			y = shakeVariation.y;
		}
		if(shakingInZ)
		{
			z = shakeVariation.z;
		}

		return new Vector3(shakeCenter.x + x, shakeCenter.y + y, shakeCenter.z + z);
	}
}
