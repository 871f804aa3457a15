/*
 * A road pickup that collects the power-up kinds allowed for its slot, picks one at random, then
 * rolls whether it appears. The roll uses a shared BaseData chance that falls after each shown
 * powerup and rises after each miss. A shown powerup gets a pooled box model as a child and starts
 * its particle once the player is within DZ_PARA_ATIVAR_PARTICULA along z. On trigger, it gives
 * the powerup to the player and drops itself.
 */
using UnityEngine;
using Subsystems.Roads;
using System.Collections.Generic;

[RequireComponent(typeof(BoxCollider))]
public class Powerup : RoadObject
{
	private const float DZ_PARA_ATIVAR_PARTICULA = 50;

	public ParticleSystem		m_Partcile;

	public GameObject		m_ObjectModel;

	private List<PowerUpType>	m_Powerups;

	private bool				m_ForceShow;

	private PowerUpType			currentPowerup;

	private bool				m_ParticleIsPlaying;

	public void Init(string blockName, int track, float y, float zPos, bool forceShow, bool energyDrink, bool magneticBackpack, bool jetBoots, bool weapon)
	{
		m_ForceShow			= forceShow;

		m_ParticleIsPlaying	= false;

		// The list survives pool reuse; it is cleared after the pick so kinds from an earlier Init
		// do not pile up.
		if (m_Powerups == null)
		{
			m_Powerups = new List<PowerUpType>();
		}

		if (energyDrink)
		{
			m_Powerups.Add (PowerUpType.instant_rage);
		}

		if (magneticBackpack)
		{
			m_Powerups.Add (PowerUpType.magnetic_backpack);
		}

		if (jetBoots)
		{
			m_Powerups.Add (PowerUpType.jet_boots);
		}

		if (weapon)
		{
			m_Powerups.Add (PowerUpType.double_pistols);
		}

		// With no allowed kinds, the pickup reports a warning and drops without calling base.Init.
		if (m_Powerups.Count == 0)
		{
			GA.API.Error.NewEvent (GA_Error.SeverityType.warning, "Powerup miado no BLOCO:[" + blockName + "] Z:[" + zPos.ToString() + "]");
			Drop (true);
			return;
		}
		
		base.Init(blockName, track, y, zPos);
		
		currentPowerup		= m_Powerups[ Random.Range(0, m_Powerups.Count) ];
		
		m_Powerups.Clear();

		// rangeCheck falls in [0, CHANCE_RATE * PowerupChance), and showing needs it to exceed the
		// threshold for the chosen kind, so a higher shared chance makes showing likelier.
		float rangeCheck	= Random.Range(0, Constants.CHANCE_RATE * BaseData.PowerupChance);

		if(m_ForceShow || rangeCheck > Constants.POWERUP_CHANCE [(int)currentPowerup])
		{
			m_ObjectModel		= Pool.PickObject("box_" + currentPowerup.ToString(), gameObject);
			m_ObjectModel.transform.position = transform.position;
			m_ObjectModel.transform.localPosition = Vector3.up;

			if (!m_ForceShow)
			{
				// The roll itself is subtracted, clamped at 0, so a high roll lowers later odds
				// more; forced shows leave the chance untouched.
				BaseData.PowerupChance -= rangeCheck;

				if (BaseData.PowerupChance < 0)
					BaseData.PowerupChance = 0;
			}
		}
		else
		{
			// Marking the pickup none makes FixedUpdate keep the particle stopped.
			currentPowerup		= PowerUpType.none;

			BaseData.PowerupChance += Constants.CHANCE_INCREASE_RATE;

			if (BaseData.PowerupChance > 100)
				BaseData.PowerupChance = 100;

			Drop (true);
		}
	}
	
	public override bool Drop(bool force)
	{
		// An unforced drop happens only once the player is more than 3 units past the powerup in
		// z.
		if (force || transform.position.z + 3f < Game.GetGame().player.GetZ())
		{
			if(m_ObjectModel != null)
				Pool.DropObject(m_ObjectModel);
			
			m_ObjectModel		= null;
			
			m_Partcile.Stop();
			
			base.Drop(false);
			
			return true;
		}
		
		return false;
	}
	
	void FixedUpdate()
	{	
		if (currentPowerup == PowerUpType.none)
		{
			m_Partcile.Stop();

			return;
		}

		float dz = Mathf.Abs (Game.GetGame().player.GetZ() - transform.position.z);

		// m_ParticleIsPlaying makes Play run once per Init rather than every physics step.
		if (dz < DZ_PARA_ATIVAR_PARTICULA && currentPowerup != PowerUpType.none && !m_ParticleIsPlaying)
		{
			m_Partcile.Play();
			m_ParticleIsPlaying = true;
		}

		if (m_ObjectModel != null)
		{
			m_ObjectModel.transform.Rotate (Vector3.up, 100f * Time.deltaTime);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		Game.GetGame().player.PickPowerup(currentPowerup);
		
		GA.API.Design.NewEvent("Player:PickUp:" + currentPowerup.ToString(), 1);
		
		Drop (true);
	}
}
