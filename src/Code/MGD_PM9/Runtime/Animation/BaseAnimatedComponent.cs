using System.Collections.Generic;
using UnityEngine;

public class BaseAnimatedComponent : MonoBehaviour
{

    public Transform targetTransform;

    [Range(0, 1)]
    public float currentPosition;

    [HideInInspector]
    public float previousPosition;

    public bool clampPositionValue;

    public List<AnimationArea> animationAreas = new List<AnimationArea>();

    public bool drawGizmos = true;

    public virtual void Animate(float newPosition)
    {
        newPosition = TryClampPositionValue(newPosition);
        previousPosition = currentPosition;
        currentPosition = GetNewPositionFromAnimationAreas(previousPosition, newPosition);
    }

    public float TryClampPositionValue(float position)
    {
        if (clampPositionValue)
        {
            return Mathf.Clamp01(position);
        }
        else return position;
    }

    public float GetNewPositionFromAnimationAreas(float valBefore, float valAfter)
    {

        float newPosition = valAfter;

        foreach (AnimationArea area in animationAreas)
        {
            newPosition = area.GetNewPositionInArea(valBefore, newPosition);
        }

        return newPosition;
    }

    /// <summary>
    /// Tries to get the current animation value by reading the transform
    /// Designed so that we can poll the transform for this value before calling animate
    /// </summary>
    public virtual float GetAnimationValueFromTransform()
    {
        return currentPosition;
    }

    /// <summary>
    /// Returns the difference in current position and previous position
    /// </summary>
    /// <returns></returns>
    public float GetVelocity()
    {
        return currentPosition - previousPosition;
    }

}
