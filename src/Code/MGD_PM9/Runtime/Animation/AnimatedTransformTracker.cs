/*
 * Reads its own transform back into an animation value each frame and forwards it to an event and
 * to child components. That happens only when the value changed since the last frame, unless
 * AlwaysAnimate is set.
 */
using System.Collections.Generic;
using UnityEngine;
using Valve.VR.InteractionSystem.CustomEvents;

public class AnimatedTransformTracker : AnimatedFromValuesComponent
{

    public UnityEventSingleFloat OnTrackedTransformUpdated;

    public bool AlwaysAnimate = false;

    public List<BaseAnimatedComponent> animatedChildren = new List<BaseAnimatedComponent>();

    private void Update()
    {

        previousPosition = currentPosition;
        currentPosition = GetAnimationValueFromTransform();

        if (currentPosition != previousPosition || AlwaysAnimate)
        {
            OnTrackedTransformUpdated.Invoke(currentPosition);
            AnimateChildren(currentPosition);
        }

    }

    public override void Animate(float newPosition)
    {
        base.Animate(newPosition);
        // Children get the raw input, so they can differ from this component's own clamped,
        // area-adjusted currentPosition.
        AnimateChildren(newPosition);
    }

    public void AnimateChildren(float newPosition)
    {

        foreach (BaseAnimatedComponent animatedChild in animatedChildren)
        {
            animatedChild.Animate(newPosition);
        }

    }
}
