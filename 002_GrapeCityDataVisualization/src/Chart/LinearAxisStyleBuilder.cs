/*
 * Creates the styles for linear axes by overriding only the factory, so `_build` returns a
 * `LinearAxisStyle`. The inherited path then applies the axis options to the same set of sub-parts
 * the base builder uses.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    class LinearAxisStyleBuilder : AxisStyleBuilder
    {
        protected override IAxisStyle _createAxisStyle()
        {
            // Only the concrete type differs from the base factory; the band and logarithmic
            // builders derive from this class.
            var axisStyle = new LinearAxisStyle();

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
