/*
 * Creates the styles for logarithmic axes by deriving from the linear builder and overriding only
 * the factory. `_build` returns a `LogarithmicAxisStyle` whose parts receive the inherited option
 * values.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    class LogarithmicAxisStyleBuilder : LinearAxisStyleBuilder
    {
        protected override IAxisStyle _createAxisStyle()
        {
            // The sub-parts allocated below match the linear factory one for one.
            var axisStyle = new LogarithmicAxisStyle();

            axisStyle.axisLine = new AxisLine();
            axisStyle.trackLine = new TrackLine();
            axisStyle.majorTicks = new Ticks();
            axisStyle.middleTicks = new Ticks();
            axisStyle.smallTicks = new Ticks();
            axisStyle.majorGridLines = new GridLine();
            axisStyle.middleGridLines = new GridLine();
            axisStyle.smallGridLines = new GridLine();
            axisStyle.majorLabel = new Label();
            axisStyle.middleLabel = new Label();
            axisStyle.smallLabel = new Label();
            axisStyle.title = new Label();

            return axisStyle;
        }        
    }
}
