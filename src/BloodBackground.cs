using UnityEngine;

/// <summary>
/// Full-screen overlay whose alpha follows the player's injury, fading out as he recovers, and
/// fades in fully while he is dying.
/// </summary>
public class BloodBackground : MonoBehaviour
{
	/// <summary>
	/// The dying time of DamageTaker (SECONDS_TO_DIE_AFTER_DEADLY_HIT).
	/// </summary>
	private const float DYING_SECONDS = 3f;

	public UIWidget m_Overlay;

	private Core.BreakLoosePlayer m_Player;
	private float m_Alpha;

	public void Init(Core.BreakLoosePlayer player)
	{
		m_Player = player;
		Hide();
	}

	public void DoUpdate(float deltaTime)
	{
		if (m_Player.IsDying())
		{
			m_Alpha = Mathf.Min(1f, m_Alpha + deltaTime / DYING_SECONDS);
		}
		else
		{
			m_Alpha = m_Player.IsInjured() ? m_Player.GetInjuryPercentage() : 0f;
		}
		m_Overlay.alpha = m_Alpha;
	}

	/// <summary>
	/// Works while the panel is inactive too, as the game-over panel calls it then.
	/// </summary>
	public void Hide()
	{
		m_Alpha = 0f;
		m_Overlay.alpha = m_Alpha;
	}
}
