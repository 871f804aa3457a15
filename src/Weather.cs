/*
 * Starts every child particle system 1 to 2 seconds after Awake. EndRain stops them, cancels any
 * pending start and schedules a restart 60 to 120 seconds later.
 */
using UnityEngine;
using System;
using Core;

public class Weather : BaseBehaviour 
{
	void Awake()
	{
		base.Awake();
		
		Invoke("StartRain", UnityEngine.Random.Range(1f, 2f));
	}
	
	public void StartRain()
	{
		foreach(Transform particle in transform)
		{
			particle.gameObject.GetComponent<ParticleSystem>().Play();
		}
	}
	
	public void EndRain()
	{
		foreach(Transform particle in transform)
		{
			particle.gameObject.GetComponent<ParticleSystem>().Stop();
		}
		CancelInvoke("StartRain");
		Invoke("StartRain", UnityEngine.Random.Range(60f, 120f));
	}
}
