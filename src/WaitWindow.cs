/*
 * Wait dialog that closes either at once or after a delay, returning to the pool and rewinding its
 * alpha tween.
 */
using UnityEngine;

public class WaitWindow : PanelController
{
    private TweenAlpha m_TweenAlpha;

    protected override void Awake()
    {
        base.Awake();
        m_TweenAlpha = GetComponent<TweenAlpha>();
    }

    public void Close(float time = 0f)
    {
        if (time == 0f)
        {
            CloseWindow();
        }
        else
        {
            // Invoke calls the method by name, so renaming CloseWindow breaks delayed closing.
            Invoke("CloseWindow", time);
        }
    }

    private void CloseWindow()
    {
        Pool.DropObject(gameObject);
        m_TweenAlpha.ResetToBeginning();
        m_TweenAlpha.enabled = true;
    }
}
