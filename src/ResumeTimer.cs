/*
 * Three-second countdown before a paused run resumes. OnEnable hides both labels. Entering the
 * Unpausing state sets the count to 3, shows the labels and starts the scale tween. Each end of
 * the tween calls OnAnimationEnd, which decrements the count and either shows the new number and
 * replays the tween or, at zero, resumes the run.
 */
using UnityEngine;

public class ResumeTimer :  Core.BaseBehaviour
{
    private int m_Seconds;

    public UILabel m_LabelStarting;
    public UILabel m_LabelSeconds;
    public TweenScale m_Tween;

    protected override void OnEnable()
    {
        base.OnEnable();

        m_LabelStarting.enabled = false;
        m_LabelSeconds.enabled = false;
    }

    protected override void OnChangeState(Core.States state)
    {
        if (state == Core.States.Unpausing)
        {
            // The count plays three times: 3 is shown, then each tween end gives 2, then 1, and
            // the third gives 0, which resumes the run.
            m_Seconds = 3;
            m_LabelSeconds.text = m_Seconds.ToString();

            m_LabelSeconds.enabled = true;
            m_LabelStarting.enabled = true;

            // Resetting before enabling makes each number's tween play from its start.
            m_Tween.ResetToBeginning();
            m_Tween.enabled = true;
        }		
    }

    public void OnAnimationEnd()
    {
        m_Seconds--;

        // Less than or equal stops the countdown even if the count somehow passes below zero.
        if (m_Seconds <= 0)
        {
            // The state is set to Running before the labels are hidden and ResumeRun is called.
            Game.GetGame().SetState(Core.States.Running);
            m_LabelSeconds.enabled = false;
            m_LabelStarting.enabled = false;
			Game.GetGame().ResumeRun();
        }
        else
        {
            m_LabelSeconds.text = m_Seconds.ToString();
            m_Tween.ResetToBeginning();
            m_Tween.enabled = true;            
        }
    }
}
