/*
 * Fills the area enclosed by spline samples with a flat mesh. UpdateMesh samples the spline at the
 * parameters from GetSegmentPointTfWithCheckError, makes one vertex per sample and triangulates
 * them as a fan around the first vertex. The normalDirection flags pick front faces, back faces or
 * both, all sharing one vertex set with upward normals. The mesh goes to SetMesh before the base
 * UpdateMesh runs.
 */
using System.Collections.Generic;
using UnityEngine;


public class CurvySplinePlaneMaker : CurvySplineMeshMaker
{
    [ContextMenu("UpdateMesh")]
    public override void UpdateMesh()
    {
        if (targetMeshFilter == null || targetCurvySpline == null)
            return;
        // A true result returns before SetMesh, so the previous mesh stays on the filter.
        if (GetSegmentPointTfWithCheckError(targetCurvySpline, ref meshSegmentPointTfs, Extrusion, ExtrusionParameter, FromTF, ToTF))
            return;
        var pointCount = meshSegmentPointTfs.Count;

        Mesh mesh = new Mesh();
        var vertexes = new Vector3[pointCount];
        var uvs = new Vector2[vertexes.Length];
        var tangents = new Vector4[vertexes.Length];
        var tangentOnEvery = new Vector4(1, 0, 0, 1);
        var normals = new Vector3[vertexes.Length];
        var normalOnEvery = Vector3.up;

        for (int i = 0; i < vertexes.Length; i++)
        {
            vertexes[i] = Interpolate(targetCurvySpline, meshSegmentPointTfs[i], useWorldPosition);
            // UVs project onto the XZ plane: a vertex at x 4, z 2 with unit size (2, 2) gets (2,
            // 1) plus the offset.
            uvs[i] = new Vector2(vertexes[i].x / textureUnitSize.x, vertexes[i].z / textureUnitSize.y) + textureUVOffset;
            tangents[i] = tangentOnEvery;
            normals[i] = normalOnEvery;
        }

        List<int> triangleList = new List<int>();
        List<Vector3> normalList = new List<Vector3>();

        //generate triangles of Front surface
        if ((normalDirection & NormalDirection.Front) != 0)
        {
            var trianglesFront = new int[(vertexes.Length - 2) * 3];
            // Fan around vertex 0: five samples give (0,1,2), (0,2,3) and (0,3,4).
            for (int i = 0; i < vertexes.Length - 2; i++)
            {
                trianglesFront[i * 3 + 0] = 0;
                trianglesFront[i * 3 + 1] = i + 1;
                trianglesFront[i * 3 + 2] = i + 2;
            }
            triangleList.AddRange(trianglesFront);
        }

        //generate triangles of Back surface
        if ((normalDirection & NormalDirection.Back) != 0)
        {
            var trianglesBack = new int[(vertexes.Length - 2) * 3];
            for (int i = 0; i < vertexes.Length - 2; i++)
            {
                // Reverses each front triangle's order, so these faces point the other way.
                trianglesBack[i * 3 + 0] = i + 2;
                trianglesBack[i * 3 + 1] = i + 1;
                trianglesBack[i * 3 + 2] = 0;
            }
            triangleList.AddRange(trianglesBack);
        }
        normalList.AddRange(normals);

        mesh.vertices = vertexes;
        mesh.uv = uvs;
        mesh.tangents = tangents;
        mesh.triangles = triangleList.ToArray();
        mesh.normals = normalList.ToArray();
        SetMesh(mesh);

        base.UpdateMesh();
    }



}
