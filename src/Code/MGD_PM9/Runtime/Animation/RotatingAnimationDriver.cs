/*
 * Turns a VR hand's motion around one axis into a rotation of rotatingTransform and a 0–1
 * animation value that drives child animated components. On each interaction update it measures
 * the signed angle from the transform's reference direction to the hand, adds it to a running
 * angle and clamps it. It then converts that angle to a 0–1 value, lets each animation area adjust
 * the value, and rebuilds the angle from the adjusted value so the two stay consistent. The result
 * is written to local Euler angles and sent to OnInteractionUpdated and to each child's Animate.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using Valve.VR.InteractionSystem.CustomEvents;

public class RotatingAnimationDriver : ControllerInputInteractable
{

    public Transform rotatingTransform;

    /// <summary>
    /// Running angle in degrees; it is held between minAngle and maxAngle only while clampRotation
    /// is set.
    /// </summary>
    public float currentAngle;
    public float minAngle;
    public float maxAngle;
    public bool clampRotation = true;

    public AnimationAxis axis;

    public bool invertAnimationValue;

    [HideInInspector]
    public float currentPosition;
    [HideInInspector]
    public float previousPosition;

    public UnityEventSingleFloat OnBeginInteraction;
    public UnityEventSingleFloat OnEndInteraction;
    public UnityEventSingleFloat OnInteractionUpdated;

    public List<BaseAnimatedComponent> animatedChildren = new List<BaseAnimatedComponent>();
    public List<AnimationArea> animationAreas = new List<AnimationArea>();

    public override void BeginInteraction(FistVR.FVRViveHand hand)
    {
        base.BeginInteraction(hand);
        OnBeginInteraction.Invoke(1);
    }

    public override void EndInteraction(FistVR.FVRViveHand hand)
    {
        base.EndInteraction(hand);
        OnEndInteraction.Invoke(1);
    }

    public override void UpdateInteraction(FistVR.FVRViveHand hand)
    {
        base.UpdateInteraction(hand);

        // Both vectors are flattened onto the plane perpendicular to the rotation axis, so only
        // motion around that axis counts. For z the reference is up, because forward is the axis
        // itself and would project to zero.
        Vector3 vectorToHand = Vector3.ProjectOnPlane(hand.transform.position - rotatingTransform.position, GetAxisOfRotation());
        Vector3 forwardVector = Vector3.ProjectOnPlane(axis == AnimationAxis.z ? rotatingTransform.up : rotatingTransform.forward, GetAxisOfRotation());

        // This is the hand's offset from where the transform points now, so adding it each update
        // turns the transform to follow the hand.
        float angle = SignedAngleBetween(forwardVector, vectorToHand, GetAxisOfRotation());

        currentAngle += angle;

        HandleRotationClamping();

        previousPosition = currentPosition;
        // Example: min 0, max 90 and angle 45 give 0.5. If an area changes that to 0.6, the angle
        // is rebuilt as 54.
        currentPosition = GetAnimationValueFromAngle(currentAngle);
        currentPosition = GetNewPositionFromAnimationAreas(previousPosition, currentPosition);
        SetAngleFromAnimationValue(currentPosition);

        Vector3 rotationAngles = GetEulersFromAngle(currentAngle);

        // The other two local Euler components are always reset to zero.
        rotatingTransform.localEulerAngles = rotationAngles;

        OnInteractionUpdated.Invoke(currentPosition);

        UpdateAnimationChildren(currentPosition);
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

    //Calculates the angle between two vectors, with sign, relative to supplied normal
    private float SignedAngleBetween(Vector3 a, Vector3 b, Vector3 n)
    {
        float angle = Vector3.Angle(a, b);
        // Mathf.Sign returns 1 for zero, so parallel vectors give a positive sign.
        float sign = Mathf.Sign(Vector3.Dot(n, Vector3.Cross(a, b)));
        return angle * sign;
    }

    private void HandleRotationClamping()
    {
        if (clampRotation)
        {
            currentAngle = Mathf.Clamp(currentAngle, minAngle, maxAngle);
        }
    }

    private void UpdateAnimationChildren(float animationValue)
    {

        foreach (BaseAnimatedComponent animatedChild in animatedChildren)
        {
            animatedChild.Animate(animationValue);
        }

    }

    /// <summary>
    /// Sets the current angle based off the animation value, between 0 and 1
    /// </summary>
    /// <param name="animationValue"></param>
    public void SetAngleFromAnimationValue(float animationValue)
    {
        if (invertAnimationValue) animationValue = 1 - animationValue;
        currentAngle = Mathf.Lerp(minAngle, maxAngle, animationValue);
    }

    private float GetAnimationValueFromAngle(float angle)
    {
        // InverseLerp clamps its result, so an unclamped angle of 120 with a range of 0–90 still
        // gives 1.
        float animationValue = Mathf.InverseLerp(minAngle, maxAngle, angle);
        if (invertAnimationValue) animationValue = 1 - animationValue;
        return animationValue;
    }

    private Vector3 GetEulersFromAngle(float angle)
    {

        Vector3 eulerAngles;

        switch (axis)
        {
            case AnimationAxis.x:
                eulerAngles = new Vector3(angle, 0, 0);
                break;
            case AnimationAxis.y:
                eulerAngles = new Vector3(0, angle, 0);
                break;
            // Any axis other than x or y rotates about z.
            default:
                eulerAngles = new Vector3(0, 0, angle);
                break;
        }

        return eulerAngles;
    }

    private float GetAxisValue(Vector3 vector)
    {
        switch (axis)
        {
            case AnimationAxis.x:
                return vector.x;
            case AnimationAxis.y:
                return vector.y;
        }

        return vector.z;
    }

    private Vector3 GetAxisOfRotation()
    {
        switch (axis)
        {
            case AnimationAxis.x:
                return rotatingTransform.right;
            case AnimationAxis.y:
                return rotatingTransform.up;
        }

        return rotatingTransform.forward;
    }


}
