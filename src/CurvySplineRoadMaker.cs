using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Generate a Road mesh along with a Curvy Spline 
/// </summary>
public class CurvySplineRoadMaker : CurvySplineMeshMaker
{
    /// <summary>
    /// Width of the road in world units.
    /// </summary>
    public float roadWidth = 12;
    public SectionVerticalUvMode uvMode = SectionVerticalUvMode.ControlPointPosition;//Uv vertical method

    [ContextMenu("UpdateMesh")]
    public override void UpdateMesh()
    {
        if (targetMeshFilter == null || targetCurvySpline == null)
            return;
        if (GetSegmentPointTfWithCheckError(targetCurvySpline, ref meshSegmentPointTfs, Extrusion, ExtrusionParameter, FromTF, ToTF))
            return;
        var pointCount = meshSegmentPointTfs.Count;

        var points = new Vector3[pointCount];
        for (int i = 0; i < pointCount; i++)
            points[i] = Interpolate(targetCurvySpline, meshSegmentPointTfs[i], useWorldPosition);

        Mesh mesh = new Mesh();
        // Two vertices a sample: index 2i on the left edge (u 0), 2i + 1 on the right edge (u 1).
        var vertexes = new Vector3[pointCount * 2];
        var uvs = new Vector2[vertexes.Length];
        var tangents = new Vector4[vertexes.Length];
        var normals = new Vector3[vertexes.Length];
        for (int i = 0; i < pointCount; i++)
        {
            var travel = points[System.Math.Min(i + 1, pointCount - 1)] - points[System.Math.Max(i - 1, 0)];
            var side = Vector3.Cross(Vector3.up, travel).normalized * (roadWidth / 2);
            vertexes[i * 2] = points[i] - side;
            vertexes[i * 2 + 1] = points[i] + side;
            // ControlPointPosition: v is the sample's place in control-point units.
            float v = meshSegmentPointTfs[i] * (targetCurvySpline.ControlPointCount - 1);
            uvs[i * 2] = new Vector2(0, v);
            uvs[i * 2 + 1] = new Vector2(1, v);
            tangents[i * 2] = tangents[i * 2 + 1] = new Vector4(1, 0, 0, 1);
            normals[i * 2] = normals[i * 2 + 1] = Vector3.up;
        }

        List<int> triangleList = new List<int>();
        for (int i = 0; i < pointCount - 1; i++)
        {
            int a = i * 2, b = a + 1, c = a + 2, d = a + 3;
            //Front surface, clockwise seen from above
            if ((normalDirection & NormalDirection.Front) != 0)
                triangleList.AddRange(new[] { a, c, b, b, c, d });
            //Back surface, reversed winding
            if ((normalDirection & NormalDirection.Back) != 0)
                triangleList.AddRange(new[] { b, c, a, d, c, b });
        }

        mesh.vertices = vertexes;
        mesh.uv = uvs;
        mesh.tangents = tangents;
        mesh.triangles = triangleList.ToArray();
        mesh.normals = normals;
        SetMesh(mesh);

        base.UpdateMesh();
    }
}
