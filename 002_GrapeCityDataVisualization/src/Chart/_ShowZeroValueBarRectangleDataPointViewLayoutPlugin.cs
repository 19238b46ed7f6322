/*
 * Keeps zero-valued data points visible in rectangular bar charts. buildViewLayout offers this
 * plugin only when the bar view reports _isRectangleBar, and returns null otherwise. layout then
 * gives an empty or negative rectangle a size of one unit on a single side. Other query names go
 * to the base class's queryInterface.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ShowZeroValueBarRectangleDataPointViewLayoutPlugin : _BaseBarRectangleDataPointViewLayout, IViewLayoutBuilder, IQueryInterface, IPlugin
    {
        public _ShowZeroValueBarRectangleDataPointViewLayoutPlugin()
        {
            this.name = "_showZeroValueBarRectangleDataPointViewLayoutPlugin";
            this.type = _PluginType.viewLayoutBuilder;
            this.priority = 169.0;
        }

        public override IRectangle layout(IRectangle rectangle, bool swap)
        {
            var result = rectangle.clone();
            // Height is checked only without swap and width only with swap. For example, height -3
            // with swap false gives height 1. With swap true the height is left alone, and only a
            // width of 0 or less is raised to 1.
            if (result.height <= 0.0 && !swap)
            {
                result.height = 1.0;
            }
            else if (result.width <= 0.0 && swap)
            {
                result.width = 1.0;
            }
            return result;
        }

        public IQueryInterface buildViewLayout(IViewModel owner)
        {
            var view = _ViewUtility._toPlotView(owner);
            if (view is IBarCartesianPlotView)
            {
                if ((view as IBarCartesianPlotView)._isRectangleBar())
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

        public static readonly _ShowZeroValueBarRectangleDataPointViewLayoutPlugin defaultPlugin = new _ShowZeroValueBarRectangleDataPointViewLayoutPlugin();
    }
}
