/*
 * Keeps one rotation angle for each of three track ids; each request returns the current angle,
 * then advances it by 15 degrees.
 */
using UnityEngine;

public static class CoinRotation {

    private static float[] rotations = new float[3];

    public static void Reset()
    {
        rotations[0] = 0f;
        rotations[1] = 0f;
        rotations[2] = 0f;
    }

    public static float GetNextRotation(int trackId)
    {
        float rotation = rotations[trackId];
        // 360/24 gives 15 degrees per call; from 345 it becomes 360, which is not wrapped, and the
        // next call makes it 375, which wraps to 15.
        rotations[trackId] += 360f / 24f;
        if (rotations[trackId] > 360f)
        {
            rotations[trackId] -= 360f;
        }
        return rotation;
    }
}
