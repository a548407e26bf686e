#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

public class AnimatedSlideTowardsTarget : AnimatedFromTransformComponent
{

    [Header("Start/End values are relative to position between this transform and animateToTransform")]
    public Transform animateToTransform;

    public float slideAcceleration;
    public float slideFriction;

    private void Update()
    {
        Animate(currentPosition);
    }

    public override void Animate(float newPosition)
    {

        base.Animate(newPosition + CalculateNextVelocity());

    }

    public float GetSlideDirection()
    {
        float targetToAnimateTo = GetAnimationValueFromTransform(animateToTransform);

        return targetToAnimateTo - currentPosition;
    }

    public float CalculateNextVelocity()
    {
        return GetVelocity() + GetAccelerationForce() * Time.deltaTime;
    }

    public float GetAccelerationForce()
    {
        return slideAcceleration * GetSlideDirection() + GetFrictionForce();
    }

    public float GetFrictionForce()
    {
        return -GetVelocity() * slideFriction;
    }

    protected override float GetAnimationValueFromPosition(Vector3 position)
    {
        return base.GetAnimationValueFromPosition(ProjectPositionOnSlideAxis(position));
    }

    public Vector3 ProjectPositionOnSlideAxis(Vector3 position)
    {
        return Vector3.Project(position, endTransform.position - startTransform.position);
    }

#if UNITY_EDITOR
    protected override void OnDrawGizmos()
    {
        base.OnDrawGizmos();

        if (!EditorApplication.isPlaying)
        {
            Update();
        }

    }
#endif

}
