/*
 * Common queries for a power-up: active state, deactivation, fraction and amount remaining.
 */
using UnityEngine;

public interface PowerUpEffect
{
    bool IsActive();
    void Deactivate();
    float GetPercentage();
    float GetRemainingAmount();
}
