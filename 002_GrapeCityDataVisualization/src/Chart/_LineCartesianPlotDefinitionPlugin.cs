/*
 * Registers under the name "cartesian", the type "line" and priority 0, and builds a line
 * cartesian plot definition only for options whose type is "line". The schema comes from the
 * layout definition using the option's data, the definition's last constructor argument is null,
 * and other option types return null. queryInterface answers with the plugin itself for either of
 * two query names and null for all others.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _LineCartesianPlotDefinitionPlugin : IPlotDefinitionBuilder
	{
		public static readonly _LineCartesianPlotDefinitionPlugin _defaultPlugin = new _LineCartesianPlotDefinitionPlugin();

		public _LineCartesianPlotDefinitionPlugin()
		{
			this.name = "cartesian";
			this.type = "line";
			this.priority = 0;
		}

		public string name { get; private set; }

		public string type { get; private set; }

		public double priority { get; private set; }

        public IPlotDefinition _buildPlotDefinition(
            IPlotListLayoutDefinition layoutDefinition,
            Options.IPlotOption option, IPlotDefinitionBuildContext context
        )
        {
			if (option.type == "line")
			{
				IDataSchema schema = layoutDefinition._findDataSchema(option.data);
				return new _LineCartesianPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, schema, option, null);
			}

			return null;
        }

		public IQueryInterface queryInterface(string name)
		{
			if (name == "QUERY_NAME_PLACEHOLDER_1" || name == "QUERY_NAME_PLACEHOLDER_2")
			{
				return this;
			}

			return null;
		}
	}
}
