/*
 * Turns a plot option of type Line into a line cartesian plot definition, resolving the option's
 * data against the layout's data schemas. The plugin's name is empty, its type comes from the
 * built-in builder collection and its priority is zero.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _LineCartesianPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
    {
        public _LineCartesianPlotPlugin()
        {
            name = "";
            type = _BuildInPlotDefinitionBuilderCollection._pluginType;
            priority = 0;
        }

        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, GrapeCity.DataVisualization.Options.IPlotOption option,IPlotDefinitionBuildContext context)
        {
            // Returns null for every other plot type. For Line it passes the layout, the schema
            // found for option.data and the option itself.
            if (option.type == PlotTypes.Line)
            {
                return new _LineCartesianPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option, null);
            }
            return null;
        }
        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            // Returns this plugin only when the requested name equals the literal checked here,
            // and null otherwise.
            if (name == "" || name == "")
            {
                return this;
            }
            return null;
        }
    }
}
