/*
 * Keeps zero-valued data points visible in bar charts drawn with polygonal or radial axes.
 * buildViewLayout offers this plugin only for such bar views and returns null for any other view.
 * layout then replaces a donut shape that has no sweep with a one-degree slice. queryInterface
 * answers layout and view-layout-builder queries with the plugin itself and passes any other name
 * to the base class.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ShowZeroValueBarDonutDataPointViewLayoutPlugin : _BaseBarDonutDataPointViewLayout, IViewLayoutBuilder, IQueryInterface, IPlugin
    {
        public _ShowZeroValueBarDonutDataPointViewLayoutPlugin()
        {
            this.name = "_showZeroValueBarDonutDataPointViewLayoutPlugin";
            this.type = _PluginType.viewLayoutBuilder;
            this.priority = 169.0;
        }

        public override IDonutShape layout(IDonutShape donut, bool swap)
        {
            var result = donut;
            // Only the unswapped case is handled: when swap is true, or the sweep is nonzero, the
            // same shape instance is returned. The new shape keeps the center, radii and start
            // angle, and Math.PI / 180 is one degree in radians.
            if (!swap && donut.sweepAngle == 0)
            {
                result = new _DonutShape(donut.center, donut.radius, donut.innerRadius, donut.startAngle, Math.PI / 180.0);
            }
            return result;
        }

        public IQueryInterface buildViewLayout(IViewModel owner)
        {
            var view = _ViewUtility._toPlotView(owner);
            if (view is IBarCartesianPlotView)
            {
                var axisMode = (view as IBarCartesianPlotView)._getAxisMode();
                if (axisMode == GrapeCity.DataVisualization.Options.AxisMode.Polygonal || axisMode == GrapeCity.DataVisualization.Options.AxisMode.Radial)
                {
                    return this;
                }
            }
            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public override IQueryInterface queryInterface(string name)
        {
            if (_ViewLayoutBuilders._isLayoutQuery(name) || ViewModelCreator.isViewLayoutBuilderQuery(name))
            {
                return this;
            }

            return base.queryInterface(name);
        }

        public static readonly _ShowZeroValueBarDonutDataPointViewLayoutPlugin defaultPlugin = new _ShowZeroValueBarDonutDataPointViewLayoutPlugin();
    }
}
