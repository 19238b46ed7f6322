/*
 * Registers the radial parallel line plot as a plot-definition builder plugin. The constructor
 * fixes its name, plugin type and priority, and a single shared instance is exposed.
 * _buildPlotDefinition builds the definition for the "lineRadialParallel" option type and keeps it
 * only when its encodings fit. queryInterface answers for the builder and plugin interfaces.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LineRadialParallelPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
	{
		public _LineRadialParallelPlotPlugin()
		{
			name = "lineRadialParallel";
			type = _BuildInPlotDefinitionBuilderCollection._pluginType;
			priority = 503.23;
		}

		private string _m_name;

		public string name
		{
			get
			{
				return this._m_name;
			}

			private set
			{
				this._m_name = value;
			}
		}

		private string _m_type;

		public string type
		{
			get
			{
				return this._m_type;
			}

			private set
			{
				this._m_type = value;
			}
		}

		private double _m_priority;

		public double priority
		{
			get
			{
				return this._m_priority;
			}

			private set
			{
				this._m_priority = value;
			}
		}

		/// <summary>
		/// A single shared instance, created once when the class is initialised.
		/// </summary>
		public static readonly _LineRadialParallelPlotPlugin _defaultPlugin = new _LineRadialParallelPlotPlugin();
		/// <summary>
		/// The definition uses the XY coordinate-system type and a legend builder with both flags
		/// false. It is returned only if the first parallel value encoding is an
		/// IParallelValueEncodingDefinition. Otherwise null is returned, and the same is true for
		/// any other option type.
		/// </summary>
		public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
		{
			if (option.type == "lineRadialParallel")
			{
				var definition = new _LineRadialParallelPlotDefinition<IPlotListLayoutDefinition>(
				layoutDefinition,
				layoutDefinition._findDataSchema(option.data),
				option,
				_XyCoordinateSystemDefinition._type,
				new _LineRadialParallelLegendSymbolViewBuilder(false, false));
				var valueDefinitions = definition._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;
				if ((valueDefinitions != default && valueDefinitions.Length != 0) && valueDefinitions.get(0) is IParallelValueEncodingDefinition)
				{
					return definition;
				}
			}
			return default;
		}
		/// <summary>
		/// Returns this instance for "IPlotDefinitionBuilder" or "IPlugin" and null for every other
		/// name.
		/// </summary>
		public IQueryInterface queryInterface(string name)
		{
			if (name == "IPlotDefinitionBuilder" || name == "IPlugin")
			{
				return this;
			}
			return default;
		}
	}
}
