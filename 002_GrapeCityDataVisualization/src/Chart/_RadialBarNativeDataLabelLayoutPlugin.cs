/*
 * Supplies a data label layout policy for bar plots drawn on a radial or polygonal axis.
 * _buildDataLabelLayout returns a _RadialCartesianPlotDataLabelViewListLayoutPolicy only for a bar
 * cartesian plot view whose axis mode is Radial or Polygonal, and null for every other plot view,
 * so callers must handle null. The constructor fixes the name, type and priority, which are
 * read-only from outside. queryInterface exposes the instance under its plugin type or under
 * "plugin".
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialBarNativeDataLabelLayoutPlugin : INativeDataLabelLayoutBuilder, IQueryInterface, IPlugin
    {
        private string _name;

        /// <summary>
        /// A single shared instance, configured the same way as any instance the constructor
        /// builds.
        /// </summary>
        public static readonly _RadialBarNativeDataLabelLayoutPlugin _defaultPlugin = new _RadialBarNativeDataLabelLayoutPlugin();

        public _RadialBarNativeDataLabelLayoutPlugin()
        {
            this.name = "RadialBarNativeDataLabelLayout";
            this.type = _BuildInNativeDataPointLabelLayoutBuilderCollection._pluginType;
            this.priority = 5.0;
        }
        public IPlotDataLabelViewListLayoutPolicy _buildDataLabelLayout(IPlotView plotView)
        {
            if (plotView is ICartesianPlotView)
            {
                if (plotView is IBarCartesianPlotView)
                {
                    var barPlotView = plotView as IBarCartesianPlotView;
                    var axisMode = barPlotView._getAxisMode();
                    // Other axis modes fall through to null, leaving the plot view without this
                    // policy.
                    if ((axisMode == AxisMode.Radial) || (axisMode == AxisMode.Polygonal))
                    {
                        return new _RadialCartesianPlotDataLabelViewListLayoutPolicy<ICartesianPlotView>(barPlotView);
                    }
                }
            }
            return null;
        }
        public string name
        {
            get { return this._name; }
            private set { this._name = value; }
        }

        private string _type;
        public string type
        {
            get { return this._type; }
            private set { this._type = value; }
        }

        private double _priority;

        public double priority
        {
            get { return this._priority; }
            private set { this._priority = value; }
        }

        /// <summary>
        /// Any name other than these two yields null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == _BuildInNativeDataPointLabelLayoutBuilderCollection._pluginType)
            {
                return this;
            }
            else if (name == "plugin")
            {
                return this;
            }
            return null;
        }
    }
}
