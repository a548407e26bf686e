/*
 * Animation area that stops motion at its edge while active and while every BlockingConditions
 * entry is true; an empty list counts as blocking. A move that enters or jumps across the range
 * snaps to the edge it came from and fires OnCollide.
 */
using System.Collections.Generic;
using UnityEngine;
using Valve.VR.InteractionSystem.CustomEvents;

public class AnimationBlocker : AnimationArea
{

    public UnityEventSingleFloat OnCollide;

    public List<BaseCondition> BlockingConditions;

    public override float GetNewPositionInArea(float valBefore, float valAfter)
    {

        if (IsBlocking())
        {

            if (DidEnterRange(valBefore, valAfter))
            {

                float blockingPosition;
                // With range 0.4–0.6, a move from 0.2 to 0.9 stops at 0.4. A move from 0.9 to 0.2
                // stops at 0.6.
                if (IsBeforeOrOnRange(valBefore))
                {
                    blockingPosition = areaStart;
                }
                else
                {
                    blockingPosition = areaEnd;
                }

                OnCollide.Invoke(blockingPosition);

                return blockingPosition;
            }
            else return valAfter;
        }
        else return valAfter;
    }

    public bool IsBlocking()
    {

        if (!isAreaActive) return false;

        foreach (BaseCondition condition in BlockingConditions)
        {
            if (!condition.Evaluate()) return false;
        }

        return true;
    }



}
