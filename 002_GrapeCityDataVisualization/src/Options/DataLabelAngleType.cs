/*
 * Sets a data label's angle parallel to Y, perpendicular to Y, or horizontal.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum DataLabelAngleType
    {
        ParallelToY = 0,
        PerpendicularToY = 1,
        Horizontal = 2,
    }
}
