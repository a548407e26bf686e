/*
 * Reports crossings of its range without changing the motion. A single move that jumps straight
 * across the range fires both OnEnterRange and OnExitRange, each with the new value.
 */
using Valve.VR.InteractionSystem.CustomEvents;

public class AnimationEventArea : AnimationArea
{
    public UnityEventSingleFloat OnEnterRange;
    public UnityEventSingleFloat OnExitRange;

    public override float GetNewPositionInArea(float valBefore, float valAfter)
    {
        if (isAreaActive)
        {
            if (DidEnterRange(valBefore, valAfter))
            {
                OnEnterRange.Invoke(valAfter);
            }

            if (DidExitRange(valBefore, valAfter))
            {
                OnExitRange.Invoke(valAfter);
            }
        }

        return valAfter;
    }

}
