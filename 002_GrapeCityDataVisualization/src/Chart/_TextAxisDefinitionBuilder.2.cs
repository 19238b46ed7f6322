/*
 * Registers as a plugin named text-axis of type text with very high priority and builds text axis
 * definitions for plots using the text-chart or generic chart coordinate system, returning null
 * for any other.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextAxisDefinitionBuilder : IAxisDefinitionBuilder, IQueryInterface, IPlugin
    {
        public static readonly _TextAxisDefinitionBuilder _defaultTextAxisDefinitionBuilder = new _TextAxisDefinitionBuilder();

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public _TextAxisDefinitionBuilder()
        {
            this.name = "text-axis";

            this.type = "text";

            this.priority = PluginPriority.VeryHigh;
        }

        public IAxisDefinition _buildAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, IAxisOption axisOption, IConfigPluginOption pluginOption)
        {
            // Unlike the polygonal and radial builders, neither the axis type nor swapAxes is
            // consulted here; every matching axis is given horizontal orientation, which is the
            // only orientation the text axis view builder accepts.
            if (plotDefinition._getCoordinateSystemType() == "coordinate-system:text-chart" ||
                plotDefinition._getCoordinateSystemType() == "coordinate-system:chart")
            {
                return new _TextAxisDefinition(coordinateSystemDefinition, axisOption, Orientation.Horizontal, null);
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
