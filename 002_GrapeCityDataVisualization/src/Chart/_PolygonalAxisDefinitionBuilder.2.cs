/*
 * Registers as a plugin named polygonal-axis with very high priority and builds polygonal axis
 * definitions for plots whose coordinate system type is the radar-chart or pie-chart one. The
 * orientation follows the axis type and the plot's swapAxes flag, and any other coordinate system
 * type gets null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PolygonalAxisDefinitionBuilder : IAxisDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// Shared instance; its name, type and priority are fixed by the constructor and can only
        /// be set privately.
        /// </summary>
        public static readonly _PolygonalAxisDefinitionBuilder _defaultPolygonalAxisDefinitionBuilder = new _PolygonalAxisDefinitionBuilder();

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public _PolygonalAxisDefinitionBuilder()
        {
            this.name = "polygonal-axis";

            this.type = "radar-chart";

            this.priority = PluginPriority.VeryHigh;
        }

        public IAxisDefinition _buildAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, IAxisOption axisOption, IConfigPluginOption pluginOption)
        {
            if (plotDefinition._getCoordinateSystemType() == "coordinate-system:radar-chart" ||
                plotDefinition._getCoordinateSystemType() == "coordinate-system:pie-chart")
            {
                Orientation orientation;
                // Value axes are vertical and all other axis types horizontal unless swapAxes is
                // set, which flips both: for example, a Value axis with swapAxes true becomes
                // horizontal and a category axis becomes vertical.
                if (!plotDefinition._plotConfigOption.swapAxes) {
                    orientation = axisOption.type == AxisType.Value ? Orientation.Vertical : Orientation.Horizontal;
                } else {
                    orientation = axisOption.type == AxisType.Value ? Orientation.Horizontal : Orientation.Vertical;
                }

                return new _PolygonalAxisDefinition(coordinateSystemDefinition, axisOption, orientation, null);
            }

            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "IAxisDefinitionBuilder" || name == "IPlugin") {
                return this;
            }

            return null;
        }
    }
}
