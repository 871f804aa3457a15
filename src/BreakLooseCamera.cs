/*
 * Moves the game camera each frame while a run is active. Three axis followers each ease one
 * coordinate toward a target taken from the player. A shaker adds short random jitter on
 * collisions and landings. Init must run before Reset or Update, because it builds those helpers,
 * and Reset also puts the camera into its main-menu pose.
 */
using Core;
using UnityEngine;

public class BreakLooseCamera : BreakLooseObject
{
	CameraX cameraX;
	CameraY cameraY;
	CameraZ cameraZ;
	CameraShaker shaker;

    public Transform m_Weather;

	public void Init(BreakLoosePlayer _player)
	{
		cameraX = new CameraX(_player, this);
		cameraY = new CameraY(_player, this);
		cameraZ = new CameraZ(_player, this);
		shaker	= new CameraShaker(_player);
		Reset();
	}

	void Update() 
    {
		// In any other state the camera holds still. Because ShakePosition is the only thing that
		// advances the shake timer, a running shake also freezes here.
		if(game.GetState() != States.Running
		   && game.GetState() != States.RunningInBase
		   && game.GetState() != States.RunningTutorial
		   && game.GetState() != States.Dying)
		{
			return;
		}

		// Each axis eases from the camera's current coordinate, so a shake offset applied last
		// frame is where the next ease starts.
		Vector3 newPosition = CalculatePosition(Time.deltaTime);

		if(shaker.IsShaking())
		{
			newPosition = shaker.ShakePosition(newPosition, Time.deltaTime);
		}

		SetPosition(newPosition);
	}

	public void Reset()
	{
		shaker.Reset();
		OnMainMenu();
	}

	void OnMainMenu()
	{
		// Fixed main-menu pose; the weather rotation below is derived from the camera rotation
		// after this.
		SetPosition(new Vector3(0.0f, 10.0f, -5.0f));
		SetRotation(new Vector3(12.0f, 0.0f, 0.0f));
		animation.Play("Camera Main Menu");

        // Mirrors the camera's tilt, in degrees, on the weather.
        Vector3 weatherAngles = new Vector3(transform.rotation.eulerAngles.x * -1, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
        m_Weather.rotation = Quaternion.Euler(weatherAngles);
	}

	public void PlayCutsceneAnimation()
	{
		animation.Play("Camera Cutscene");
	}

	public void OnEvent(BreakLooseEvent e)
	{
		// Collisions shake on all three axes, with the death or hit amplitude. A surface landing
		// shakes only in Y.
		if(e is PlayerCollisionEvent)
		{
			PlayerCollisionEvent playerCollision = (PlayerCollisionEvent)e;
			if(playerCollision.IsDeadly())
			{
				shaker.StartPlayerDeathShake();
			}
			else
			{
				shaker.StartPlayerHitShake();
			}
		} 
		else if(e is PlayerOnSurfaceLandEvent)
		{
			shaker.StartSurfaceLandShake();			
		}
	}
	
	Vector3 CalculatePosition(float deltaTime)
	{
		float x = cameraX.CalculateNewX(deltaTime);
		float y = cameraY.CalculateNewY(deltaTime);
		float z = cameraZ.CalculateNewZ(deltaTime);

		return new Vector3(x, y, z);
	}
}
