/*
 * Plugin that turns a plot option into a Cartesian Sankey definition, registered under the name
 * SankeyPlot with priority 0.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.Options;

	public class _SankeyXyPlotPlugin : IPlotDefinitionBuilder, IPlugin
	{
		public static readonly _SankeyXyPlotPlugin _defaultPlugin = new _SankeyXyPlotPlugin();

		public _SankeyXyPlotPlugin()
		{
			this.name = "SankeyPlot";
			this.priority = 0;
			this.type = _BuildInPlotDefinitionBuilderCollection._pluginType;
		}

		public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
		{
			// Only options of type sankey with no config, or with an axis mode of 0, are accepted;
			// any other option yields null and no definition.
			if (option.type == "sankey" && (option.config == null || option.config.axisMode == 0 ))
			{
				return new _SankeyXyPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition,layoutDefinition._findDataSchema(option.data),option);
			}

			return null;
		}

		public string name { get; private set; }

		public string type { get; private set; }

		public double priority { get; private set; }

		public IQueryInterface queryInterface(string name)
		{
			// Answers with itself for both builder interface names; any other name gets null.
			if (name == "IPlotDefinitionBuilder" || name == "ISankeyXyPlotDefinitionBuilder")
			{
				return this;
			}
			return null;
		}
	}
}
