// Stand-in for the Curvy Splines package's spline (not served here): a plain working replacement
// whose control points are its child transforms' local positions, joined by straight segments.
using UnityEngine;

public class CurvySpline : MonoBehaviour
{
    public int ControlPointCount { get { return transform.childCount; } }

    /// <summary>The local point at tf, 0 at the first control point and 1 at the last.</summary>
    public Vector3 Interpolate(float tf)
    {
        int segments = ControlPointCount - 1;
        if (segments < 1) return ControlPointCount == 1 ? transform.GetChild(0).localPosition : new Vector3();
        float place = System.Math.Max(0, System.Math.Min(1, tf)) * segments;
        int i = System.Math.Min((int)place, segments - 1);
        return Vector3.Lerp(transform.GetChild(i).localPosition, transform.GetChild(i + 1).localPosition, place - i);
    }
}
