#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

public class AnimatedFromValuesComponent : BaseAnimatedComponent
{

    public AnimationType animationType;

    public AnimationAxis animationAxis;

    public float startValue;
    public float endValue;

    public override void Animate(float newPosition)
    {
        base.Animate(newPosition);

        AnimateUsingValues(currentPosition);

    }

    private void AnimateUsingValues(float position)
    {

        if (animationType == AnimationType.rotate)
        {
            targetTransform.localRotation = Quaternion.Euler(GetTargetVectorFromAnimationPosition(position, Vector3.zero));

        }
        else if (animationType == AnimationType.translate)
        {
            targetTransform.localPosition = GetTargetVectorFromAnimationPosition(position, targetTransform.localPosition);

        }
        else
        {
            targetTransform.localScale = GetTargetVectorFromAnimationPosition(position, targetTransform.localScale);
        }
    }

    public Vector3 GetTargetVectorFromAnimationPosition(float position, Vector3 defaultVector)
    {
        if (animationAxis == AnimationAxis.x)
        {
            return new Vector3(GetPositionFromAnimationValue(position), defaultVector.y, defaultVector.z);
        }
        else if (animationAxis == AnimationAxis.y)
        {
            return new Vector3(defaultVector.x, GetPositionFromAnimationValue(position), defaultVector.z);
        }
        else
        {
            return new Vector3(defaultVector.x, defaultVector.y, GetPositionFromAnimationValue(position));
        }
    }

    public Vector3 GetTrackedTransformVector()
    {
        if (animationType == AnimationType.rotate)
        {
            return targetTransform.localRotation.eulerAngles;

        }
        else if (animationType == AnimationType.translate)
        {
            return targetTransform.localPosition;
        }
        else
        {
            return targetTransform.localScale;
        }
    }

    /// <summary>
    /// Returns the position along the animation range that the transform is at
    /// </summary>
    /// <returns></returns>
    public float GetTrackedTransformAnimationPosition()
    {
        Vector3 localVector = GetTrackedTransformVector();

        if (animationAxis == AnimationAxis.x)
        {
            return localVector.x;
        }
        else if (animationAxis == AnimationAxis.y)
        {
            return localVector.y;
        }
        else
        {
            return localVector.z;
        }
    }

    public override float GetAnimationValueFromTransform()
    {
        float trackedPosition = GetTrackedTransformAnimationPosition();
        //Euler angles read back from 0 to 360: take the turn nearest the middle of the start/end range
        if (animationType == AnimationType.rotate) trackedPosition -= 360 * (float)System.Math.Round((trackedPosition - (startValue + endValue) / 2) / 360);
        return Mathf.InverseLerp(startValue, endValue, trackedPosition);
    }

    /// <summary>
    /// Return the animation position representing where on the start/end range to animate towards
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    public virtual float GetPositionFromAnimationValue(float position)
    {
        return Mathf.Lerp(startValue, endValue, position);
    }

#if UNITY_EDITOR
    private void OnDrawGizmos()
    {
        if (!drawGizmos) return;

        Handles.color = Color.red;

        //Only draw positions of arc/line that will actually be moved
        if (animationType == AnimationType.rotate)
        {

            if (animationAxis == AnimationAxis.x)
            {

                Vector3 startDirection = Quaternion.AngleAxis(startValue, targetTransform.right) * targetTransform.parent.up;
                Handles.DrawSolidArc(targetTransform.position, targetTransform.right, startDirection, Mathf.Abs(endValue - startValue), 0.2f);

            } else if (animationAxis == AnimationAxis.y)
            {

                Vector3 startDirection = Quaternion.AngleAxis(startValue, targetTransform.up) * targetTransform.parent.forward;
                Handles.DrawSolidArc(targetTransform.position, targetTransform.up, startDirection, Mathf.Abs(endValue - startValue), 0.2f);


            }
            else if (animationAxis == AnimationAxis.z)
            {
                Vector3 startDirection = Quaternion.AngleAxis(startValue, targetTransform.forward) * targetTransform.parent.up;
                Handles.DrawSolidArc(targetTransform.position, targetTransform.forward, startDirection, Mathf.Abs(endValue - startValue), 0.2f);

            }

        } 
        else if (animationType == AnimationType.translate)
        {

        } else if (animationType == AnimationType.scale)
        {

        }

    }
#endif

}
