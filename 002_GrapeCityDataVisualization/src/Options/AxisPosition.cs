/*
 * Positions an axis as none, near or far, with None as 0.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum AxisPosition
    {
        None = 0,
        Near = 1,
        Far = 2,
    }
}
