using UnityEngine;

/// <summary>
/// Left or right button of the global panel; its caption and click come from a BLButtonAction.
/// </summary>
public class BLButton : MonoBehaviour
{
	public delegate void OnClickMethod();

	public UILabel m_Label;

	private OnClickMethod m_Method;

	public void Init(BLButtonAction action)
	{
		m_Label.text = action.Name;
		m_Method = action.Method;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void OnBtnClick()
	{
		m_Method();
	}
}
