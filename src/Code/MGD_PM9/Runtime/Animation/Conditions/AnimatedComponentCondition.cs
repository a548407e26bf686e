/*
 * Condition that compares another animated component's currentPosition against a fixed value with
 * the selected operator, so it can gate an AnimationBlocker.
 */
using UnityEngine;

public class AnimatedComponentCondition : BaseCondition
{

    public BaseAnimatedComponent animatedComponent;

    [Tooltip("Conditions are evaluated with the animated component on the left side of the condition, such as [animatedComponent.value] > [value]")]
    public ValueConditionOption condition;

    public float value;

    public override bool Evaluate()
    {

        return ValueConditionUtility.Evaluate(condition, animatedComponent.currentPosition, value);

    }

}
