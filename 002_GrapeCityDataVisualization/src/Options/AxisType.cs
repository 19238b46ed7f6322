/*
 * Tells an X axis, value 0, apart from a Y axis, value 1.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum AxisType
    {
        X = 0,//"x",
        Y = 1,//"y",
    }
}
