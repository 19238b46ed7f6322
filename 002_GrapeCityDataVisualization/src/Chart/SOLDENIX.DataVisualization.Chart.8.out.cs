// Copies kept out of the build, moved unchanged from SOLDENIX.DataVisualization.Chart.8.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Lays out a sunburst inside a rectangle. The centre is the rectangle's midpoint, and the
    /// outer radius is half the shorter side scaled by _radius.
    /// </summary>
    public class _SunburstPlotViewLayout : ISunburstPlotViewLayout
    {
        private readonly double _radius;
        public _SunburstPlotViewLayout(double radius)
        {
            this._radius = radius;
        }
        /// <summary>
        /// innerRadius is a fraction of the computed outer radius. Example: a 400x300 rectangle at
        /// the origin with _radius 0.9 centres at (200, 150) with outer radius 150 * 0.9 = 135, and
        /// innerRadius 0.2 gives 27. SunburstLayout.covert then receives these values with the
        /// angles, offset and render.
        /// </summary>
        public void _layout(IRender render, IRectangle rectangle, IRenderContext context, IHierarchicalPointView rootPointView, double startAngle, double sweep, double innerRadius, double? offset)
        {
            var cp = DrawingFactory.buildPoint(rectangle.left + rectangle.width / 2, rectangle.top + rectangle.height / 2);
            double radius;
            radius = Math.min(rectangle.width / 2, rectangle.height / 2) * this._radius;
            var sunBurst = new SunburstLayout();
            sunBurst.covert(rootPointView, cp.x, cp.y, startAngle, sweep, innerRadius * radius, radius, offset, render);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public class _SunburstPlotViewLayoutPlugin : ISunburstPlotViewLayoutBuilder, IQueryInterface, IPlugin
    {

        public static readonly _SunburstPlotViewLayoutPlugin _defaultPlugin = new _SunburstPlotViewLayoutPlugin();

        public _SunburstPlotViewLayoutPlugin()
        {
            name = _Identifier_SunburstPlotViewLayoutPlugin;
            type = _Identifier_SunburstPlotViewLayoutPlugin;
            priority = ds.d(29);
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// A null plotView gives null. Arguments already of the sunburst argument type are used
        /// directly. Otherwise they are wrapped together with the strict-mode flag, which is null
        /// unless args implements IOptionStrictMode. A missing radius falls back to ds.d(95).
        /// </summary>
        public ISunburstPlotViewLayout _buildPlotViewLayout(ISunburstPlotView plotView, Options.IConfigPluginOption option)
        {
            if (plotView != null)
            {
                var args = option?.arguments;

                bool? _strictMode = args is IOptionStrictMode ? ((IOptionStrictMode)args)._strictMode : null;

                Options.ISunburstPlotViewLayoutPluginArgumentsOption arg = args is Options.ISunburstPlotViewLayoutPluginArgumentsOption
                    ? (Options.ISunburstPlotViewLayoutPluginArgumentsOption)args
                    : new Options._SunburstPlotViewLayoutPluginArgumentsOption(args?.option(), _strictMode);

                return new _SunburstPlotViewLayout(
                    _Utility._toNonNullNumber(arg.radius, ds.d(95))
                );
            }
            return null;
        }

        /// <summary>
        /// Answers for the sunburst layout builder identifier and the generic plugin builder
        /// identifier; any other name yields null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == _ISunburstPlotViewLayoutPluginBuilderInterfaceIdentifier
                || name == _PluginBuilderInterfaceIdentifier
            ) return this;
            return null;
        }
    }
}
