/*
 * Shows the player's power-up props and skins on the model. Reset and UpdateEquivalentPowerup
 * switch the backpack, both pistols and four jet boots on or off from the player's active
 * power-ups. SetAccessory loads a material for an accessory and assigns it to the head, torso or
 * legs renderer by slot. While fury is active, UpdateClothes applies the character's columns 3 to
 * 5 outfit in place of the equipped parts. Init must run first, because every update reads the
 * stored player.
 */
using UnityEngine;

public class PlayerGadgets : MonoBehaviour
{
	private Core.BreakLoosePlayer player;
	public GameObject backPack;
	public GameObject lPistol;
	public GameObject rPistol;
	public GameObject jetboot1;
	public GameObject jetboot2;
	public GameObject jetboot3;
	public GameObject jetboot4;
	public GameObject hood;

	public GameObject headMaterial;
	public GameObject torsoMaterial;
	public GameObject legsMaterial;

	public void Init(Core.BreakLoosePlayer player)
	{
		this.player = player;

		Reset();
	}

	public void Reset()
	{
		UpdateClothes();
		UpdateBackpack();
		UpdatePistols();
		UpdateBoots();
	}

	public void UpdateClothes()
	{
		if (player.WithFuryAttack())
		{
			// Columns 3 to 5 of the selected character's defaults row supply the head, torso and
			// legs shown during fury. The equipped parts in characterLook are left unchanged.
			SetAccessory(new Accessory(Constants.CHARACTER_DEFAULTS[BaseData.playerConfig.Character, 3]));
			SetAccessory(new Accessory(Constants.CHARACTER_DEFAULTS[BaseData.playerConfig.Character, 4]));
			SetAccessory(new Accessory(Constants.CHARACTER_DEFAULTS[BaseData.playerConfig.Character, 5]));
		}
		else
		{
			SetAccessory();
		}
	}

	private void UpdateBackpack()
	{
		backPack.SetActive(player.WithMagnetic());
	}

	private void UpdatePistols()
	{
		lPistol.SetActive(player.WithPistols());
		rPistol.SetActive(player.WithPistols());
	}

	private void UpdateBoots()
	{
		jetboot1.SetActive(player.WithSkyrunner());
		jetboot2.SetActive(player.WithSkyrunner());
		jetboot3.SetActive(player.WithSkyrunner());
		jetboot4.SetActive(player.WithSkyrunner());
	}

	/// <summary>
	/// Power-up types other than these three change nothing here.
	/// </summary>
	public void UpdateEquivalentPowerup(PowerUpType type)
	{
		if (type == PowerUpType.double_pistols)
		{
			UpdatePistols();
		}
		else if (type == PowerUpType.magnetic_backpack)
		{
			UpdateBackpack();
		}
		else if (type == PowerUpType.jet_boots)
		{
			UpdateBoots();
		}
	}

	public void ResetAccessories()
	{
		// Uses row 0 of the defaults table whatever character is selected, then reapplies the
		// now-equipped skins.
		BaseData.characterLook.SetHead(Constants.CHARACTER_DEFAULTS[0, 0]);
		BaseData.characterLook.SetTorso(Constants.CHARACTER_DEFAULTS[0, 1]);
		BaseData.characterLook.SetLegs(Constants.CHARACTER_DEFAULTS[0, 2]);

		SetAccessory();
	}

	public void SetAccessory()
	{
		SetAccessory(new Accessory(BaseData.characterLook.GetHead()));
		SetAccessory(new Accessory(BaseData.characterLook.GetTorso()));
		SetAccessory(new Accessory(BaseData.characterLook.GetLegs()));
	}

	public void SetAccessory(Accessory accessory)
	{
		// The path uses two-digit ids, so character 3 with accessory 12 loads skins/C03/M12. A
		// missing resource yields null through the as cast.
		Material material = Resources.Load(string.Format("skins/C{0}/M{1}", accessory.characterId.ToString("00"), accessory.id.ToString("00"))) as Material;
		switch (accessory.typeId)
		{
			case 0: headMaterial.renderer.material = material; break;
			case 1: torsoMaterial.renderer.material = material; break;
			case 2: legsMaterial.renderer.material = material; break;
		}
	}
}
