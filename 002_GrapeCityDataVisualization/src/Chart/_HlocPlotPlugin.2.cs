/*
 * Plot-definition builder plugin with a fixed name, the built-in builder plugin type and priority
 * zero. It builds definitions only for options of type HLOC: it first rewrites the encoding values
 * into stock-value form, then finds the data schema named by the option and wraps both in an HLOC
 * plot definition; any other type yields null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _HlocPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
	{
		/// <summary>
		/// Shared instance; the setters are private and only the constructor calls them, so name,
		/// type and priority do not change afterwards.
		/// </summary>
		public static readonly _HlocPlotPlugin _defaultPlugin = new _HlocPlotPlugin();

		private string _name;

		private string _type;

		private double _priority;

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

		public _HlocPlotPlugin()
		{
			name = "#A";
			type = _BuildInPlotDefinitionBuilderCollection._pluginType;
			priority = 0.0;
		}

		public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
		{
			if (option.type == PlotTypes.Hloc)
			{
				// The conversion runs only when encodings and their values both exist, and it
				// writes back into the option object itself, so the caller's option holds the
				// converted values afterwards.
				if (option.encodings != null && option.encodings.values != null)
				{
					option.encodings.values = _StockValueEncodingOptionExtension._fromEncodingOption(option.encodings);
				}
				IDataSchema schema = layoutDefinition._findDataSchema(option.data);
				return new _HlocPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, schema, option);
			}
			return null;
		}

		public IQueryInterface queryInterface(string name)
		{
			// Answers with this same object for exactly two interface names and with null for
			// every other name.
			if (!(name == "Qu") && !(name == "Pl"))
			{
				return null;
			}
			return this;
		}
	}
}
