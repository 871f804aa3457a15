/*
 * Plays the named animation on this object whenever any collider enters its trigger.
 */
using UnityEngine;

public class Animate : MonoBehaviour
{
    public string animationName;

    void OnTriggerEnter(Collider other)
    {
        this.gameObject.animation.Play(animationName);
    }

}
