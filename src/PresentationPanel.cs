/*
 * Timed intro screen. Init creates a 3.5 second timer and must precede Start. Start plays the
 * attached sound when sound effects are enabled, starts the timer and shows the presentation
 * object. UpdateTimer advances the timer and hides the object once the timer stops running.
 */
using UnityEngine;

public class PresentationPanel : PanelController
{
	private const float DURATION_PRESENTATION = 3.5f;
	public GameObject presentation;
	
	private Timer timerPresentation;
	
	public void Init()
	{
		timerPresentation = new Timer(DURATION_PRESENTATION);
	}
	
	public void Start()
	{
        if(BaseData.playerConfig.SoundFxEnabled)
        {
		    // The audio source is enabled before Play, so it may be left disabled on the object.
		    AudioSource sound = gameObject.GetComponent<AudioSource>();
		    sound.enabled = true;
		    sound.Play();
        }

		timerPresentation.Start();
		presentation.SetActive(true);
	}
	
	public void UpdateTimer(float deltaTime)
	{
		timerPresentation.Update(deltaTime);
		
		// Hiding is checked after the update, so the object disappears on the same frame the timer
		// stops.
		if (!IsActive())
		{
			presentation.SetActive(false);
		}
	}
	
	public bool IsActive()
	{
		return timerPresentation.IsRunning();
	}
}
