/*
 * Makes an open-bolt receiver's seer state usable as a condition. It returns false for any option
 * the switch does not handle.
 */
using FistVR;
using UnityEngine;

public class OpenBoltCondition : BaseCondition
{

    public OpenBoltReceiver openBoltReceiver;

    public OpenBoltConditionOption condition;

    public override bool Evaluate()
    {

        switch (condition)
        {
            case OpenBoltConditionOption.SeerEngaged:
                return openBoltReceiver.IsSeerEngaged;
            case OpenBoltConditionOption.SeerReleased:
                return !openBoltReceiver.IsSeerEngaged;
        }

        return false;

    }

}
