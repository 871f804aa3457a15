using UnityEngine;

/// <summary>
/// Power-up bar cell for the pistols: shown while bullets remain, with their count.
/// </summary>
public class WeaponPowerUpCell : MonoBehaviour
{
	public UILabel m_Bullets;

	public void Reset()
	{
		Hide();
	}

	/// <summary>
	/// Inactive, so that the grid with hideInactive closes the gap.
	/// </summary>
	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the remaining amount.
	/// </summary>
	public void UpdateCell(Pistols pistols)
	{
		gameObject.SetActive(true);
		m_Bullets.text = pistols.GetRemainingAmount().ToString();
	}
}
