/*
 * Drives two shared buttons. Each Set call first shows its button and then configures it with the
 * given action, and the Hide calls only hide it. DoUpdate adds nothing to the base class.
 */
using UnityEngine;

public class GlobalPanelController : PanelController
{
	public BLButton left;
	public BLButton right;

	public override void DoUpdate (float deltaTime)
	{
		base.DoUpdate (deltaTime);
	}

    public void SetLeftAction(BLButtonAction action)
    {
        left.Show();
        left.Init(action);
    }

    public void SetRightAction(BLButtonAction action)
    {
        right.Show();
        right.Init(action);
    }

    public void HideLeftButton()
    {
        left.Hide();
    }

    public void HideRightButton()
    {
        right.Hide();
    }
}
