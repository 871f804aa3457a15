/*
 * Power-up HUD. Init stores the power-up state, resets the three cells and empties the fury bar,
 * so it must precede DoUpdate. On each DoUpdate, each cell is updated while its power-up is active
 * and hidden otherwise. The grid is then repositioned, and the fury bar and energy drink count are
 * refreshed.
 */
using UnityEngine;

public class InGameGuiPowerups : MonoBehaviour {
	
	private PowerUpEffects powerups;
	
	public WeaponPowerUpCell cellPistols;	
	public TimedPowerUpCell cellSkyrunner;	
	public TimedPowerUpCell cellMagnetic;
	public UIGrid powerupGrid;	
	public UIProgressBar furyProgress;
	public UILabel numberOfEnergyDrinks;

	public void Init(PowerUpEffects powerups)
	{
		this.powerups = powerups;
		cellPistols.Reset();
		cellSkyrunner.Reset();
		cellMagnetic.Reset();
		furyProgress.value = 0.0f;
	}

	public void DoUpdate()
	{
		if(powerups.pistols.IsActive())
		{
			cellPistols.UpdateCell(powerups.pistols);
		} else
		{
			cellPistols.Hide();
		}
		if(powerups.magnetic.IsActive())
		{
			cellMagnetic.UpdateCell(powerups.magnetic);
		} else
		{
			cellMagnetic.Hide();
		}
		if(powerups.skyrunner.IsActive())
		{
			cellSkyrunner.UpdateCell(powerups.skyrunner);
		} else
		{
			cellSkyrunner.Hide();
		}
		// Repositioning after the show and hide calls lets the grid lay out only the cells as they
		// are now.
		powerupGrid.Reposition();
		furyProgress.value = powerups.furyAttack.GetPercentage();
		SetNumberOfEnergyDrinks();
	}

	void SetNumberOfEnergyDrinks()
	{
		numberOfEnergyDrinks.text = powerups.GetNumberOfEnergyDrinks().ToString();	
	}
	
	public void BlinkEnergyDrinkNumber()
	{
		TweenScale tweenScale = numberOfEnergyDrinks.gameObject.GetComponent<TweenScale>();
		// Resetting before enabling restarts the scale tween from its start, even if it already
		// played.
		tweenScale.ResetToBeginning();
		tweenScale.enabled = true;
	}
}
