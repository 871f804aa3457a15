/*
 * Plays pooled particle effects by name, either at a world position or through the pool's target
 * overload.
 */
using UnityEngine;
using System;

public static class Effects {
	
	public static void Play(string fxName, Vector3 position)
    {
        // Any exception from the pool lookup or the component access is caught and logged instead
        // of propagating, so a missing effect never stops the caller.
        try
        {
            ParticleSystem particleObj = Pool.PickObject(fxName).GetComponent<ParticleSystem>();
            particleObj.transform.position = position;
            particleObj.Play();
        }
        catch (Exception)
        {
            Debug.LogError(string.Format("Partícula {0} não encontrada, favor adicionar no pool (_Game)", fxName));
        }
	}

	public static void Play(string fxName, GameObject target)
    {
        try
        {
            // This overload sets no position itself.
            ParticleSystem particleObj = Pool.PickObject(fxName, target).GetComponent<ParticleSystem>();
            particleObj.Play();
        }
        catch (Exception)
        {
            Debug.LogError(string.Format("Partícula {0} não encontrada, favor adicionar no pool (_Game)", fxName));
        }
    }
}
