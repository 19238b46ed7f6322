/*
 * Creates the styles for band axes by reusing the linear builder and overriding only the factory.
 * `_build` therefore produces a `BandAxisStyle` carrying the usual axis parts plus a points style,
 * and fills it with the inherited option-copying path.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    class BandAxisStyleBuilder : LinearAxisStyleBuilder
    {
        protected override IAxisStyle _createAxisStyle()
        {
            var axisStyle = new BandAxisStyle();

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
            // This is the one part beyond those of the other axis styles. None of the apply
            // methods in `AxisStyleBuilder` write to it.
            axisStyle.points = new PointStyle();

            return axisStyle;
        }       
    }
}
