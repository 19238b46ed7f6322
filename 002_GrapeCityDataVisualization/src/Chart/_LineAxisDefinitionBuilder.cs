/*
 * Decides whether a plot gets a line axis and which way it runs. The plugin host can reach the
 * shared static instance through queryInterface and then call _buildAxisDefinition. That method
 * declines every plot except plain or mirrored XY cartesian ones, and otherwise turns the axis
 * type and the plot's swapAxes flag into an orientation.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineAxisDefinitionBuilder : IAxisDefinitionBuilder, IQueryInterface, IPlugin
    {
        public static readonly _LineAxisDefinitionBuilder _defaultLineAxisDefinitionBuilder = new _LineAxisDefinitionBuilder();

        public _LineAxisDefinitionBuilder()
        {
            this.name = "line";
            this.type = _BuildInAxisDefinitionBuilderCollection._pluginType;
            this.priority = 1;
        }

        public IAxisDefinition _buildAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, IAxisOption axisOption, IConfigPluginOption pluginOption)
        {
            // Null means no line axis for this plot. The plain system is matched by the literal
            // "cartesian" and the mirrored one by its _type constant.
            if ((plotDefinition._getCoordinateSystemType() != "cartesian") && (plotDefinition._getCoordinateSystemType() != _MirrorXyCartesianCoordinateSystemDefinition._type))
            {
                return null;
            }

            // With swapAxes false, X is Horizontal and any other axis type is Vertical; swapAxes
            // true flips both.
            var orientation = plotDefinition._plotConfigOption.swapAxes ?
                     (axisOption.type == AxisType.X ? Orientation.Vertical : Orientation.Horizontal) :
                     (axisOption.type == AxisType.X ? Orientation.Horizontal : Orientation.Vertical);
                return new _LineAxisDefinition(coordinateSystemDefinition, axisOption, orientation);
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "IAxisDefinitionBuilder")
            {
                return this;
            }
            if (name == "IPlugin")
            {
                return this;
            }
            return null;
        }
    }

}
