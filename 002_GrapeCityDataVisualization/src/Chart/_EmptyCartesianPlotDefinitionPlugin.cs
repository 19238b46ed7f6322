/*
 * Registers under the name "cartesian", the type "empty" and priority 1, and builds an empty
 * cartesian plot definition only for options whose type is "empty". The schema is looked up from
 * the layout definition using the option's data, and any other option type makes the builder
 * return null. queryInterface returns the plugin itself for either of two query names and null for
 * all other names.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _EmptyCartesianPlotDefinitionPlugin : IPlotDefinitionBuilder
	{
		public static readonly _EmptyCartesianPlotDefinitionPlugin _defaultPlugin = new _EmptyCartesianPlotDefinitionPlugin();

		public _EmptyCartesianPlotDefinitionPlugin()
		{
			this.name = "cartesian";
			this.type = "empty";
			this.priority = 1;
		}

		public string name { get; private set; }

		public string type { get; private set; }

		public double priority { get; private set; }

        public IPlotDefinition _buildPlotDefinition(
            IPlotListLayoutDefinition layoutDefinition,
            Options.IPlotOption option, IPlotDefinitionBuildContext context
        )
        {
			if (option.type == "empty")
			{
				IDataSchema schema = layoutDefinition._findDataSchema(option.data);
				return new _EmptyCartesianPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, schema, option);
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
