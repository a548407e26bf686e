/*
 * Drives a list of animated components to position 1 when a tracked interactive object becomes
 * held, and back to 0 when it is let go. Each frame compares IsHeld with the last seen state, so
 * the children are animated only on the frame that state flips.
 */
using FistVR;
using System.Collections.Generic;
using UnityEngine;

public class AnimateOnGrab : MonoBehaviour
{

    public FVRInteractiveObject trackedObject;
    public List<BaseAnimatedComponent> animatedChildren = new List<BaseAnimatedComponent>();

    /// <summary>
    /// Starts false, so an object that is already held on the first Update still triggers the grab
    /// animation.
    /// </summary>
    private bool prevGrabbed = false;

    private void Update()
    {
        HandleGrabbed();
        HandleReleased();
    }

    private void HandleGrabbed()
    {
        if (WasGrabbed())
        {
            foreach (BaseAnimatedComponent animatedChild in animatedChildren)
            {
                animatedChild.Animate(1);
            }
            prevGrabbed = true;
        }
    }

    private void HandleReleased()
    {
        if (WasReleased())
        {
            foreach (BaseAnimatedComponent animatedChild in animatedChildren)
            {
                animatedChild.Animate(0);
            }
            prevGrabbed = false;
        }
    }

    private bool WasGrabbed()
    {
        return trackedObject.IsHeld && !prevGrabbed;
    }

    private bool WasReleased()
    {
        return !trackedObject.IsHeld && prevGrabbed;
    }
}
