using UnityEngine;

/// <summary>
/// Full-screen flash at the moment the player is hurt or starts dying; it fades out at once.
/// </summary>
public class FlashBackground : MonoBehaviour
{
	private const float FLASH_SECONDS = 0.3f;

	public UIWidget m_Overlay;

	private Core.BreakLoosePlayer m_Player;
	private bool m_WasInjured;
	private bool m_WasDying;
	private float m_Alpha;

	public void Init(Core.BreakLoosePlayer player)
	{
		m_Player = player;
		m_WasInjured = false;
		m_WasDying = false;
		m_Alpha = 0f;
		m_Overlay.alpha = m_Alpha;
	}

	public void DoUpdate(float deltaTime)
	{
		bool injured = m_Player.IsInjured();
		bool dying = m_Player.IsDying();
		if ((injured && !m_WasInjured) || (dying && !m_WasDying))
		{
			m_Alpha = 1f;
		}
		else
		{
			m_Alpha = Mathf.Max(0f, m_Alpha - deltaTime / FLASH_SECONDS);
		}
		m_WasInjured = injured;
		m_WasDying = dying;
		m_Overlay.alpha = m_Alpha;
	}
}
