using System.Linq;
using UnityEngine;

public class AnimationArea : MonoBehaviour
{

    public float areaStart;
    public float areaEnd;

    public bool isAreaActive = true;

    /// <summary>
    /// Returns a new position within a valAfter that has been constrained by this animation area
    /// For example, if another part were position between start and end, it would constrain it
    /// </summary>
    /// <param name="valBefore"></param>
    /// <param name="valAfter"></param>
    /// <returns></returns>
    public virtual float GetNewPositionInArea(float valBefore, float valAfter)
    {
        return valAfter;
    }

    /// <summary>
    /// Returns if the transform entered the graphed area after movement
    /// </summary>
    /// <param name="valBefore"></param>
    /// <param name="valAfter"></param>
    /// <returns></returns>
    public bool DidEnterRange(float valBefore, float valAfter)
    {

        return (DidMove(valBefore, valAfter) && 
                ((!IsEntirelyWithinRange(valBefore) && IsEntirelyWithinRange(valAfter)) || 
                 (DidPassThroughRange(valBefore, valAfter))));

    }

    /// <summary>
    /// Returns if the transform exited the graphed area after movement
    /// </summary>
    /// <param name="valBefore"></param>
    /// <param name="valAfter"></param>
    /// <returns></returns>
    public bool DidExitRange(float valBefore, float valAfter)
    {

        return (DidMove(valBefore, valAfter) && 
                ((IsWithinRange(valBefore) && !IsWithinRange(valAfter)) || 
                 (DidPassThroughRange(valBefore, valAfter))));

    }

    /// <summary>
    /// Returns true if the provided values go from outside the range, to the end of it or the start, or the other way around
    /// </summary>
    /// <param name="valBefore"></param>
    /// <param name="valAfter"></param>
    /// <returns></returns>
    public bool DidPassThroughRange(float valBefore, float valAfter)
    {
        return (!IsOnBothEndsOfRange(valBefore) && !IsOnBothEndsOfRange(valAfter) && 
                ((IsBeforeOrOnRange(valBefore) && IsAfterOrOnRange(valAfter)) || 
                 (IsBeforeOrOnRange(valAfter) && IsAfterOrOnRange(valBefore))));
    }

    public bool DidMove(float valBefore, float valAfter)
    {
        return valBefore != valAfter;
    }

    public bool IsWithinRange(float val)
    {
        return val >= areaStart && val <= areaEnd;
    }

    /// <summary>
    /// Returns if the value is entirely within the range, not on the edges
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public bool IsEntirelyWithinRange(float val)
    {
        return IsOnBothEndsOfRange(val) || (val > areaStart && val < areaEnd);
    }

    public bool IsOnBothEndsOfRange(float val)
    {
        return val == areaStart && val == areaEnd;
    }

    public bool IsOnEdgeOfRange(float val)
    {
        return val == areaStart || val == areaEnd;
    }

    public bool IsBeforeRange(float val)
    {
        return val < areaStart;
    }

    public bool IsAfterRange(float val)
    {
        return val > areaEnd;
    }

    public bool IsBeforeOrOnRange(float val)
    {
        return val <= areaStart;
    }

    public bool IsAfterOrOnRange(float val)
    {
        return val >= areaEnd;
    }

    public void SetAreaActive(bool active)
    {
        isAreaActive = active;
    }

    public float GetCenterOfArea()
    {
        return areaStart + (areaEnd - areaStart) / 2;
    }

    [ContextMenu("RunTestLogic")]
    public void RunTestLogic()
    {

        float valBefore = 0;
        float valAfter = 1;
        LogAllResults(valBefore, valAfter);

        valBefore = 1;
        valAfter = 0;
        LogAllResults(valBefore, valAfter);

        valBefore = 0;
        valAfter = GetCenterOfArea();
        LogAllResults(valBefore, valAfter);

        valBefore = GetCenterOfArea();
        valAfter = 0;
        LogAllResults(valBefore, valAfter);


    }

    private void LogAllResults(float valBefore, float valAfter)
    {
        Debug.Log($"Testing Scenario! Before ({valBefore}), After ({valAfter})");
        Debug.Log("DidEnterRange: " + DidEnterRange(valBefore, valAfter));
        Debug.Log("DidExitRange: " + DidExitRange(valBefore, valAfter));
        Debug.Log("DidPassThroughRange: " + DidPassThroughRange(valBefore, valAfter));
    }


}
