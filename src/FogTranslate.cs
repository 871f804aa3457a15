/*
 * Sets up linear fog from the first colour and, after a random delay, fades fog and camera
 * background toward the next colour, wrapping round the array. StartChangeFogColor, called through
 * Invoke, advances the target index. Update lerps while the target differs from the current index,
 * snaps once every channel is within 0.01, then schedules the next change.
 */
using UnityEngine;
using Core;

public class FogTranslate : BaseBehaviour {

	public Color[] fogColors;
	public float minStartTame;
	public float maxStartTime;
	public float translationTime;

	private int fogColorIndex = 0;
	private int nextFogColorIndex = 0;

	// Use this for initialization
	void Start () {

		RenderSettings.fogMode = FogMode.Linear;
		RenderSettings.fogDensity = 1.0f;
		RenderSettings.fogStartDistance = 5.0f;
		RenderSettings.fogEndDistance = 70.0f;
		RenderSettings.fogColor = fogColors[0];
		Camera.main.backgroundColor = RenderSettings.fogColor;

		Invoke("StartChangeFogColor", Random.Range(minStartTame, maxStartTime));
	}
	
	// Update is called once per frame
	void Update () {
		if(nextFogColorIndex != fogColorIndex)
		{
			// The factor translationTime times frame time gives an exponential approach: 2 × 0.016
			// closes about 3% of the remaining gap each frame.
			RenderSettings.fogColor =  Color.Lerp(RenderSettings.fogColor, fogColors[nextFogColorIndex], translationTime*Time.deltaTime);

			Color currentColor = RenderSettings.fogColor;
			Color targetColor = fogColors[nextFogColorIndex];

			float variation = 0.01f;

			if(Mathf.Abs(currentColor.r - targetColor.r) < variation &&
			   Mathf.Abs(currentColor.g - targetColor.g) < variation &&
			   Mathf.Abs(currentColor.b - targetColor.b) < variation)
			{
				RenderSettings.fogColor = fogColors[nextFogColorIndex];
				fogColorIndex = nextFogColorIndex;

				Invoke("StartChangeFogColor", Random.Range(minStartTame, maxStartTime));
			}


			Camera.main.backgroundColor = RenderSettings.fogColor;
		}
	}

	void StartChangeFogColor()
	{
		nextFogColorIndex++;
		
		// With a single colour the index wraps back to 0, equal to the current one, so Update does
		// nothing and no further change is scheduled.
		if(nextFogColorIndex>= fogColors.Length)
		{
			nextFogColorIndex = 0;
		}
	}
}
