/*
 * Shows a yes/no dialog with an optional title, makes itself the current panel, and reports the
 * choice through a stored callback before returning to the pool.
 */
using System;
using UnityEngine;

public class ConfirmWindow : PanelController
{
    public UILabel m_Message;
    public GameObject m_BG_Title;
    public UILabel m_Title;

    private Util.SuccessResultCallback m_YesNoCallback;
    private TweenAlpha m_TweenAlpha;
    
    protected override void Awake()
    {
        base.Awake();
        m_TweenAlpha = GetComponent<TweenAlpha>();
    }

    public void Alert(string message, string title, Util.SuccessResultCallback callback)
    {
        // A null or empty title hides the title bar and leaves the title text empty.
        m_BG_Title.SetActive(!String.IsNullOrEmpty(title));
        m_Message.text = message;
        m_Title.text = String.IsNullOrEmpty(title) ? String.Empty : title.ToUpper();
        m_YesNoCallback = callback;

        game.guiController.SetCurrentPanel(gameObject);
    }

    public void BtYesClick()
    {
        if(m_YesNoCallback != null) {
            m_YesNoCallback(true);
        }
        Close();
    }

    public void BtNoClick()
    {
        if (m_YesNoCallback != null) {
            m_YesNoCallback(false);
        }
        Close();
    }

    /// <summary>
    /// Returns the window to the pool, then rewinds and re-enables the alpha tween so it plays
    /// again from its first frame.
    /// </summary>
    public void Close()
    {
        Pool.DropObject(gameObject);
        m_TweenAlpha.ResetToBeginning();
        m_TweenAlpha.enabled = true;
    }

    public override void OnAndroidBackButton()
    {
        // Back is ignored unless this dialog is the current panel; otherwise it counts as No.
        if (game.guiController.GetCurrentPanel() != gameObject)
        {
            return;
        }
        BtNoClick();
    }
}
