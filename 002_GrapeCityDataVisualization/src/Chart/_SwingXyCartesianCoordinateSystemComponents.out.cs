// Copies kept out of the build, moved unchanged from _SwingXyCartesianCoordinateSystemComponents.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{

    public class _SwingXyCartesianCoordinateSystemConstants
    {
        public const string _layoutType = "SwingXy";
    }
}
