/*
 * Builds text axis definitions for plots on the text categories coordinate system or its mirrored
 * form, returning null otherwise. Unlike the line, polygon and radial builders, it ignores
 * swapAxes and the axis type. Every definition it makes is Horizontal, which is the only
 * orientation _TextAxisViewBuilder turns into a view. The shared instance registers as plugin
 * "text" with priority 1.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextAxisDefinitionBuilder : IAxisDefinitionBuilder, IQueryInterface, IPlugin
    {
        public static readonly _TextAxisDefinitionBuilder _defaultTextAxisDefinitionBuilder = new _TextAxisDefinitionBuilder();

        public _TextAxisDefinitionBuilder()
        {
            this.name = "text";
            this.type = _BuildInAxisDefinitionBuilderCollection._pluginType;
            this.priority = 1;
        }

        public IAxisDefinition _buildAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, IAxisOption axisOption, IConfigPluginOption pluginOption)
        {
            if ((plotDefinition._getCoordinateSystemType() != _TextCategoriesCoordinateSystemDefinition._type) && (plotDefinition._getCoordinateSystemType() != _MirrorTextCategoriesCoordinateSystemDefinition._type))
            {
                return null;
            }
            // Both X and Y axis options get Horizontal here, even when the plot swaps its axes.
            return new _TextAxisDefinition(coordinateSystemDefinition, axisOption, Orientation.Horizontal);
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
