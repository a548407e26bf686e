#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

public class AnimatedFromTransformComponent : BaseAnimatedComponent
{
    public AnimationType animationType;

    public Transform startTransform;
    public Transform endTransform;

    public override void Animate(float newPosition)
    {
        base.Animate(newPosition);

        AnimateUsingTransforms(currentPosition);
    }

    private void AnimateUsingTransforms(float position)
    {

        if (animationType == AnimationType.rotate)
        {
            targetTransform.rotation = GetRotationFromAnimationValue(position);
        }
        else if (animationType == AnimationType.translate)
        {
            targetTransform.position = GetPositionFromAnimationValue(position);
        }
        else
        {
            targetTransform.localScale = GetScaleFromAnimationValue(position);
        }

    }

    /// <summary>
    /// Returns the position between the start and end transform the target transform is at
    /// </summary>
    /// <param name="transform"></param>
    /// <returns></returns>
    public virtual float GetAnimationValueFromTransform(Transform transform)
    {
        if (animationType == AnimationType.rotate)
        {
            return GetAnimationValueFromRotation(transform.rotation);
        }
        else if (animationType == AnimationType.translate)
        {
            return GetAnimationValueFromPosition(transform.position);
        }
        else
        {
            return GetAnimationValueFromScale(transform.localScale);
        }
    }

    public override float GetAnimationValueFromTransform()
    {
        return GetAnimationValueFromTransform(targetTransform);
    }

    protected virtual float GetAnimationValueFromRotation(Quaternion rotation)
    {
        return TransformUtils.QuaternionInverseLerp(startTransform.rotation, endTransform.rotation, rotation);
    }

    protected virtual float GetAnimationValueFromPosition(Vector3 position)
    {
        return TransformUtils.Vector3InverseLerp(startTransform.position, endTransform.position, position);
    }

    protected virtual float GetAnimationValueFromScale(Vector3 scale)
    {
        return TransformUtils.Vector3InverseLerp(startTransform.localScale, endTransform.localScale, scale);
    }

    protected virtual Quaternion GetRotationFromAnimationValue(float position)
    {
        return Quaternion.Lerp(startTransform.rotation, endTransform.rotation, position);
    }

    protected virtual Vector3 GetPositionFromAnimationValue(float position)
    {
        return Vector3.Lerp(startTransform.position, endTransform.position, position);
    }

    protected virtual Vector3 GetScaleFromAnimationValue(float position)
    {
        return Vector3.Lerp(startTransform.localScale, endTransform.localScale, position);
    }

#if UNITY_EDITOR
    protected virtual void OnDrawGizmos()
    {

        Handles.color = Color.cyan;

        if (animationType == AnimationType.translate)
        {
            Handles.DrawLine(startTransform.position, endTransform.position);

            Handles.color = Color.yellow;
            foreach (AnimationArea animationArea in animationAreas)
            {

                Vector3 drawingCenterStart = Vector3.Lerp(startTransform.position, endTransform.position, animationArea.areaStart);
                Vector3 drawingCenterEnd = Vector3.Lerp(startTransform.position, endTransform.position, animationArea.areaEnd);

                Vector3 lineDirection = (startTransform.position - endTransform.position).normalized;
                Vector3 sideDirection = Vector3.Cross(lineDirection, Vector3.up).normalized;
                if (sideDirection.magnitude == 0) sideDirection = Vector3.right;

                Handles.DrawSolidArc(drawingCenterStart, lineDirection, sideDirection, 360, 0.01f);
                Handles.DrawSolidArc(drawingCenterEnd, lineDirection, sideDirection, 360, 0.01f);
                Handles.DrawLine(drawingCenterStart + sideDirection * 0.01f, drawingCenterEnd + sideDirection * 0.01f);

            }

        }

    }
#endif

}
