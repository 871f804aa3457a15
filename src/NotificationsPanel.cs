/*
 * Queues notifications and shows them one at a time in a panel that slides in and out. Show adds
 * to the queue and tries to display an item. The panel is busy while m_isVisible is set, and a
 * timed item or Hide slides it back. When that reverse tween ends, OnFinishTween clears the flag
 * and shows the next queued item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NotificationsPanel : MonoBehaviour
{
    public UISprite m_Icon;
    public UILabel m_Description;
    public TweenPosition m_TweenPosition;

    private List<NotificationItem> m_Items;
    private bool m_isVisible;
    private NotificationItem m_Item;

    void Start()
    {
        m_Items = new List<NotificationItem>();
        m_isVisible = false;
    }

    public void Show(string icon, string description, float time = 0f, string initSound = null, string endSound = null)
    {
        m_Items.Add(new NotificationItem(icon, description, time, initSound, endSound));
        StartCoroutine(ShowPanel());
    }

    public void Hide(float time = 0.1f)
    {
        if (m_isVisible)
        {
            // A timed notification's own pending hide is dropped, so it cannot hide the next one.
            StopAllCoroutines();
            StartCoroutine(HidePanel(time));
        }
    }

    IEnumerator ShowPanel()
    {
        // This branch never yields, so the item is shown during the StartCoroutine call itself;
        // while another item is visible, the new one just waits in the queue.
        if (m_Items.Count > 0 && !m_isVisible)
        {
            m_isVisible = true;
            NotificationItem item = m_Items[0];
            m_Items.RemoveAt(0);
            m_Item = item;
            m_Icon.spriteName = item.m_Icon;
            m_Description.text = item.m_Description;
            
            // Detaches OnFinishTween so that only the reverse slide, which HidePanel attaches it
            // to again, moves the queue on.
            m_TweenPosition.RemoveOnFinished(new EventDelegate(OnFinishTween));
            m_TweenPosition.PlayForward();
            // A time of zero keeps the item up until Hide is called.
            if (item.m_Time > 0)
            {
                StartCoroutine(HidePanel(item.m_Time));
            }
            if (item.m_InitSound != null)
            {
                Sound.PlayTutorialSound(item.m_InitSound);
            }
        }
        else
        {
            yield return null;
        }
    }

    IEnumerator HidePanel(float time)
    {
        yield return new WaitForSeconds(time);
        // m_Item is the notification currently on screen, so its end sound plays as it leaves.
        if (m_Item.m_EndSound != null)
        {
            Sound.PlayTutorialSound(m_Item.m_EndSound);
        }
        m_TweenPosition.SetOnFinished(OnFinishTween);
        m_TweenPosition.PlayReverse();
    }

    public void OnFinishTween()
    {
        m_isVisible = false;
        StartCoroutine(ShowPanel());

    }

    struct NotificationItem
    {
        public string m_Icon;
        public string m_Description;
        public float m_Time;
        public string m_InitSound;
        public string m_EndSound;

        public NotificationItem(string icon, string description, float time, string initSound = null, string endSound = null)
        {
            m_Icon = icon;
            m_Description = description;
            m_Time = time;
            m_InitSound = initSound;
            m_EndSound = endSound;
        }
    }
}
