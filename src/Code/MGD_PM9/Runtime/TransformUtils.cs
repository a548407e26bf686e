/*
 * Inverse-lerp helpers for positions and rotations.
 */
using UnityEngine;

public static class TransformUtils
{

    public static float Vector3InverseLerp(Vector3 a, Vector3 b, Vector3 value)
    {

        Vector3 AB = b - a;
        Vector3 AV = value - a;

        // Projects value onto the a→b line, and the result is not clamped. For example, a=(0,0,0),
        // b=(2,0,0) and value=(1,5,0) give 2/4 = 0.5.
        return Vector3.Dot(AV, AB) / Vector3.Dot(AB, AB);
    }

    public static float QuaternionInverseLerp(Quaternion a, Quaternion b, Quaternion value)
    {

        float AB = Quaternion.Angle(a, b);
        float AV = Quaternion.Angle(a, value);

        return Mathf.InverseLerp(0, AB, AV);

    }
}
