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

}
