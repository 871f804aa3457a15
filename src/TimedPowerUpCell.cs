using UnityEngine;

/// <summary>
/// Power-up bar cell for a timed power-up (magnet, jet boots): shown while the effect lasts, with the
/// time left as a bar.
/// </summary>
public class TimedPowerUpCell : MonoBehaviour
{
	public UIProgressBar m_TimeLeft;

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

	public void UpdateCell(TimeEffect effect)
	{
		gameObject.SetActive(true);
		m_TimeLeft.value = effect.GetPercentage();
	}
}
