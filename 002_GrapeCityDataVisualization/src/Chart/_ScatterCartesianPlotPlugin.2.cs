/*
 * Plot definition builder that produces a scatter Cartesian plot definition from a plot option and
 * answers interface queries for itself. Its name, type and priority are fixed in the constructor
 * because their setters are private.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ScatterCartesianPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
    {
        private string _name;
        private string _type;
        private double _priority;

        /// <summary>
        /// The type is the built-in plot builder type shared with the other built-in builders, and
        /// the priority is 0.
        /// </summary>
        public _ScatterCartesianPlotPlugin() {
            name = "";
            type = _BuildInPlotDefinitionBuilderCollection._pluginType;
            priority = 0;
        }

        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, GrapeCity.DataVisualization.Options.IPlotOption option, IPlotDefinitionBuildContext context)
        {
            // Only options whose type is PlotTypes.Scatter produce a definition, and any other
            // type yields null. The data schema is looked up by the layout from the option's data,
            // and the last constructor argument is passed as null.
            return option.type == PlotTypes.Scatter ? new _ScatterCartesianPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option, null) : null;
        }

        public string name { get => _name; private set => _name = value; }
        public string type { get => _type; private set => _type = value; }
        public double priority { get => _priority; private set => _priority = value; }

        /// <summary>
        /// Returns this plugin when the requested name equals one of the compared strings, and null
        /// for any other name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "" || name == "")
            {
                return this;
            }
            return null;
        }
    }
}
