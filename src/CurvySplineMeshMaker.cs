using System;
using System.Collections.Generic;
using UnityEngine;

public enum SectionVerticalUvMode
{
    ControlPointPosition,
}

/// <summary>
/// Base of the makers that build a mesh from points sampled along a Curvy Spline.
/// </summary>
public abstract class CurvySplineMeshMaker : MonoBehaviour
{
    public enum ExtrusionMode
    {
        FixedTF,//samples ExtrusionParameter apart in tf
    }

    [Flags]
    public enum NormalDirection
    {
        Front = 1,
        Back = 2,
    }

    public MeshFilter targetMeshFilter;
    public CurvySpline targetCurvySpline;
    public bool useWorldPosition = false;
    public ExtrusionMode Extrusion = ExtrusionMode.FixedTF;
    public float ExtrusionParameter = 0.1f;
    public float FromTF = 0;
    public float ToTF = 1;
    public Vector2 textureUnitSize = new Vector2(1, 1);
    public Vector2 textureUVOffset;
    public NormalDirection normalDirection = NormalDirection.Front;
    [HideInInspector]
    public List<float> meshSegmentPointTfs = new List<float>();

    /// <summary>
    /// Fills tfs from fromTF to toTF, both ends included. Returns true (error) when the spline has
    /// fewer than two control points, the step is not above zero or toTF is not above fromTF.
    /// </summary>
    public static bool GetSegmentPointTfWithCheckError(CurvySpline spline, ref List<float> tfs, ExtrusionMode extrusion, float extrusionParameter, float fromTF, float toTF)
    {
        if (spline.ControlPointCount < 2 || extrusionParameter <= 0 || toTF <= fromTF)
            return true;
        tfs = new List<float>();
        // The small margin keeps a float sum that lands just past the last step from adding a point.
        int steps = (int)Math.Ceiling((toTF - fromTF) / extrusionParameter - 0.0001f);
        for (int i = 0; i < steps; i++)
            tfs.Add(fromTF + i * extrusionParameter);
        tfs.Add(toTF);
        return false;
    }

    public static Vector3 Interpolate(CurvySpline spline, float tf, bool worldPosition)
    {
        var point = spline.Interpolate(tf);
        return worldPosition ? spline.transform.TransformPoint(point) : point;
    }

    protected void SetMesh(Mesh mesh)
    {
        targetMeshFilter.sharedMesh = mesh;
    }

    [ContextMenu("UpdateMesh")]
    public virtual void UpdateMesh()
    {
    }
}
