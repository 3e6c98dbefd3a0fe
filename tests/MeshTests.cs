using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Direction = CurvySplineMeshMaker.NormalDirection;

public class MeshTests : SceneTest
{
    /// <summary>
    /// Each child transform of the spline is a control point at the given local position.
    /// </summary>
    static T Maker<T>(params Vector3[] points) where T : CurvySplineMeshMaker
    {
        var maker = Add<T>("Maker");
        maker.targetMeshFilter = maker.gameObject.AddComponent<MeshFilter>();
        maker.targetCurvySpline = Add<CurvySpline>("Spline");
        foreach (var p in points)
        {
            var point = new GameObject("Point").transform;
            point.SetParent(maker.targetCurvySpline.transform);
            point.localPosition = p;
        }
        return maker;
    }

    static readonly Vector3[] square = { new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(4, 0, 4), new Vector3(0, 0, 4) };

    [Fact]
    public void PlaneIsAFanOverTheSamplesWithScaledUvs()
    {
        var plane = Maker<CurvySplinePlaneMaker>(square);
        // A step of 1/3 over three segments samples tf 0, 1/3, 2/3 and 1, which land on the four
        // corners.
        plane.ExtrusionParameter = 1 / 3f;
        plane.textureUnitSize = new Vector2(2, 4);
        plane.UpdateMesh();

        var mesh = plane.targetMeshFilter.sharedMesh;
        Assert.Equal(square, mesh.vertices);
        // UV is x and z divided by textureUnitSize: corner (4, 0, 4) gives (4/2, 4/4) = (2, 1).
        Assert.Equal(new Vector2(2, 1), mesh.uv[2]);
        // The plane is a fan from vertex 0.
        Assert.Equal(new[] { 0, 1, 2, 0, 2, 3 }, mesh.triangles);

        plane.normalDirection = Direction.Front | Direction.Back;
        plane.UpdateMesh();
        // Adding Back appends each front triangle with its winding reversed.
        Assert.Equal(new[] { 0, 1, 2, 0, 2, 3, 2, 1, 0, 3, 2, 0 }, plane.targetMeshFilter.sharedMesh.triangles);
    }

    [Fact]
    public void RoadIsAStripRoadWidthWideWithVerticalUvs()
    {
        var road = Maker<CurvySplineRoadMaker>(new Vector3(0, 0, 0), new Vector3(0, 0, 5), new Vector3(0, 0, 10));
        // A step of 0.5 over two segments samples the three points.
        road.ExtrusionParameter = 0.5f;
        road.roadWidth = 4;
        road.normalDirection = Direction.Back;
        road.UpdateMesh();

        var mesh = road.targetMeshFilter.sharedMesh;
        // Each sample gives a left and a right vertex, roadWidth / 2 = 2 to either side in x.
        Assert.Equal(new[] { new Vector3(-2, 0, 0), new Vector3(2, 0, 0), new Vector3(-2, 0, 5), new Vector3(2, 0, 5), new Vector3(-2, 0, 10), new Vector3(2, 0, 10) }, mesh.vertices);
        // u is 0 on the left edge and 1 on the right. The second sample row has v = 1.
        Assert.Equal(new[] { new Vector2(0, 1), new Vector2(1, 1) }, mesh.uv[2..4]);
        // Back-only winding, two triangles per quad between consecutive sample rows.
        Assert.Equal(new[] { 1, 2, 0, 3, 2, 1, 3, 4, 2, 5, 4, 3 }, mesh.triangles);
    }

    [Fact]
    public void SamplesThatCannotBeMadeLeaveTheMeshAlone()
    {
        // A single point cannot make a mesh, so the existing mesh is kept.
        var plane = Maker<CurvySplinePlaneMaker>(square[0]);
        var old = plane.targetMeshFilter.sharedMesh = new Mesh();
        plane.UpdateMesh();
        Assert.Same(old, plane.targetMeshFilter.sharedMesh);

        var tfs = new List<float>();
        var spline = Maker<CurvySplineRoadMaker>(square).targetCurvySpline;
        // A true result means an error: a zero step, or an empty range with start equal to end.
        Assert.True(CurvySplineMeshMaker.GetSegmentPointTfWithCheckError(spline, ref tfs, CurvySplineMeshMaker.ExtrusionMode.FixedTF, 0, 0, 1));
        Assert.True(CurvySplineMeshMaker.GetSegmentPointTfWithCheckError(spline, ref tfs, CurvySplineMeshMaker.ExtrusionMode.FixedTF, 0.1f, 0.5f, 0.5f));
        Assert.False(CurvySplineMeshMaker.GetSegmentPointTfWithCheckError(spline, ref tfs, CurvySplineMeshMaker.ExtrusionMode.FixedTF, 0.3f, 0.2f, 0.8f));
        // A step of 0.3 from 0.2 to 0.8 gives 0.2, 0.5 and 0.8. The list holds only the samples
        // from the last call.
        Assert.Equal(new[] { 0.2f, 0.5f, 0.8f }, tfs);
    }

    [Fact]
    public void WorldPositionGoesThroughTheSplinesTransform()
    {
        var plane = Maker<CurvySplinePlaneMaker>(square);
        plane.targetCurvySpline.transform.localPosition = new Vector3(10, 1, 0);
        plane.useWorldPosition = true;
        plane.UpdateMesh();
        // Last corner (0, 0, 4) plus the spline offset (10, 1, 0).
        Assert.Equal(new Vector3(10, 1, 4), plane.targetMeshFilter.sharedMesh.vertices[^1]);
    }
}
