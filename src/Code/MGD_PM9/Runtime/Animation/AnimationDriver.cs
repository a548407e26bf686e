using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

public class AnimationDriver : MonoBehaviour
{

    public float animationVel;
    public float animationAccel;

    [HideInInspector]
    public float currentPosition;

    public List<BaseAnimatedComponent> animatedChildren = new List<BaseAnimatedComponent>();

    private float previousPosition = 0;

    private void Update()
    {
        UpdateVelocity();

        if (currentPosition != previousPosition)
        {

            foreach (BaseAnimatedComponent animatedChild in animatedChildren)
            {
                animatedChild.Animate(currentPosition);
            }

        }

        previousPosition = currentPosition;
    }

    private void UpdateVelocity()
    {
        animationVel += animationAccel * Time.deltaTime;
        currentPosition += animationVel * Time.deltaTime;

        if (currentPosition <= 0)
        {
            animationVel = 0;
            currentPosition = 0;
        }
        else if (currentPosition >= 1)
        {
            animationVel = 0;
            currentPosition = 1;
        }
    }

    /// <summary>
    /// Manually sets the position
    /// </summary>
    /// <param name="t"></param>
    public void SetPosition(float t)
    {
        currentPosition = t;
    }

    /// <summary>
    /// Manually sets the velocity
    /// </summary>
    /// <param name="v"></param>
    public void SetVelocity(float v)
    {
        animationVel = v;
    }

    /// <summary>
    /// Manually sets the acceleration
    /// </summary>
    /// <param name="a"></param>
    public void SetAcceleration(float a)
    {
        animationAccel = a;
    }

#if UNITY_EDITOR
    private void OnDrawGizmos()
    {
        if (!EditorApplication.isPlaying)
        {
            Update();
        }
    }
#endif
}
