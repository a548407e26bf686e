// Stand-in for the Unity editor: play-mode state and the gizmo drawing calls, which draw nothing (no renderer here).
using UnityEngine;

namespace UnityEditor
{
    public static class EditorApplication
    {
        public static bool isPlaying;
    }

    public static class Handles
    {
        public static Color color;

        public static void DrawLine(Vector3 p1, Vector3 p2)
        {
        }

        public static void DrawSolidArc(Vector3 center, Vector3 normal, Vector3 from, float angle, float radius)
        {
        }
    }
}
