/*
 * Shows a badge with the number of completed daily events, refreshed each frame and hidden when
 * the count is zero.
 */
using UnityEngine;

public class RewardCount : MonoBehaviour
{
	public GameObject m_CountButton;

	public UILabel m_CountLabel;

	private void LateUpdate() {
		int total = DailyEvents.CompletedEventsCount();

		m_CountButton.SetActive(total > 0);
		m_CountLabel.text = total.ToString();
	}
}
