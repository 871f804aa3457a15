/*
 * Restore button row: restores store transactions behind a wait window. Then, whatever the result,
 * it asks every object under the scroll view to refresh its owned-item check.
 */
using System;
using UnityEngine;

public class RestorePurchasesCell : Core.BaseBehaviour
{
    public UILabel m_Title;
    public UISprite m_Image;
    public UILabel m_Description;
    public GameObject m_ScrollView;
    private WaitWindow m_WaitWindow;

    public void Init()
    {
        gameObject.SetActive(true);
    }

    public void OnRestoreClick()
    {
        m_WaitWindow = Game.GetGame().guiController.Wait();
        Game.GetGame().inAppPurchases.RestoreTransactions(new Util.SuccessResultCallback(OnRestoreResult));
    }

    private void OnRestoreResult(Boolean success)
    {
        // DontRequireReceiver lets objects without UpdateNonConsumableButtonCheck ignore the
        // message.
        m_ScrollView.BroadcastMessage("UpdateNonConsumableButtonCheck", SendMessageOptions.DontRequireReceiver);    
        m_WaitWindow.Close();
    }
}
