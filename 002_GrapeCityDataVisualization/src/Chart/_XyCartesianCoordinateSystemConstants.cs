/*
 * Holds the layout-type string used for Xy Cartesian coordinate systems.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _XyCartesianCoordinateSystemConstants
    {
        public const string _layoutType = "Xy";
    }
}
