/*
 * Plugin that creates sunburst plot definitions. It is offered only as IPlotDefinitionBuilder and
 * is reached through the shared _defaultPlugin.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Infographics;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	public class _SunburstPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
	{
		public static readonly _SunburstPlotPlugin _defaultPlugin = new _SunburstPlotPlugin();
		/// <summary>
		/// A definition is built only for a "sunburst" option with a config whose axis mode is not
		/// Independent. It is kept only when its hierarchical encoding has more than one data
		/// field; otherwise it is dropped and null is returned. A Cartesian axis mode passes this
		/// check, but _SunburstPlotDefinition._createPlotView then yields no view for it.
		/// </summary>
		public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
		{
			if (option.type == "sunburst" && option.config != null)
			{
				if (option.config.axisMode != AxisMode.Independent)
				{
					// The data schema is looked up from the layout using the option's data.
					var plotDefinition = new _SunburstPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option);
					var fieldsEncoding = plotDefinition._getGenericEncodingsDefinition()._getHierarchicalFieldsDetailEncodingDefinition();
					if (fieldsEncoding != null && fieldsEncoding._dataFieldDefinitions.Count > 1)
					{
						return plotDefinition;
					}
				}
			}
			return null;
		}

		private string _name;
		public string name
		{
			get
			{
				return _name;
			}
			private set
			{
				_name = value;
			}
		}

		private string _type;
		public string type
		{
			get
			{
				return _type;
			}
			private set
			{
				_type = value;
			}
		}

		private double _priority;
		public double priority
		{
			get
			{
				return _priority;
			}
			private set
			{
				_priority = value;
			}
		}
		public _SunburstPlotPlugin()
		{
			name = "sunburstPlot";
			type = "sunburst";
			priority = 1;
		}

		/// <summary>
		/// Other interface names, including IPlugin, get null.
		/// </summary>
		public IQueryInterface queryInterface(string name)
		{
			if (name == "IPlotDefinitionBuilder")
			{
				return this;
			}
			return null;
		}
	}
}
