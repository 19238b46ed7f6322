/*
 * Names the steps a drawing path can take, from move and line through curves and arcs to closing.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public enum PathCommandType
    {
        MoveTo,
        LineTo,
        CurveTo,
        QuadraticCurveTo,
        Arc,
        Close
    }
}
