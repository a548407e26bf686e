/*
 * Uses the curve's value at the animation position as the axis value, replacing the straight
 * start/end lerp.
 */
using UnityEngine;

public class AnimatedFromCurveComponent : AnimatedFromValuesComponent
{
    public AnimationCurve animationCurve;

    public override float GetPositionFromAnimationValue(float position)
    {
        return animationCurve.Evaluate(position);
    }
}
