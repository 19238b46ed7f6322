/*
 * Registers the candlestick plot type as a plugin. The shared default instance answers queries for
 * its builder and plugin roles. When asked to build a plot, it accepts only options whose type is
 * "candlestickPlot", rewrites their value encodings into stock form, and then creates the
 * definition against the layout's data schema.
 */
namespace GrapeCity.DataVisualization.Chart
{
	// (53,1)-(111,2)
	public class _CandlestickPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
	{
		private string m_name;
		private string m_type;
		private double m_priority;
		/// <summary>
		/// The plugin identity is fixed at construction, and the private setters keep name, type
		/// and priority from changing afterwards.
		/// </summary>
		public _CandlestickPlotPlugin() // (57,3)-(61,4)
		{
			// (58,4)-(58,30)
			name = "candlestick";
			// (59,4)-(59,35)
			type = _BuildInPlotDefinitionBuilderCollection._pluginType;
			// (60,4)-(60,20)
			priority = 0;
		}
		public string name // (63,3)-(63,50)
		{
			get // (63,16)-(63,27)
			{
				// (63,23)-(63,27)
				return m_name;
			}
			private set // (63,28)-(63,48)
			{
				// (63,41)-(63,48)
				m_name = value;
			}
		}
		public string type // (64,3)-(64,50)
		{
			get // (64,16)-(64,27)
			{
				// (64,23)-(64,27)
				return m_type;
			}
			private set // (64,28)-(64,48)
			{
				// (64,41)-(64,48)
				m_type = value;
			}
		}
		public double priority // (66,3)-(66,50)
		{
			get // (66,19)-(66,30)
			{
				// (66,26)-(66,30)
				return m_priority;
			}
			private set // (66,31)-(66,51)
			{
				// (66,44)-(66,51)
				m_priority = value;
			}
		}
		/// <summary>
		/// Returns this instance for the two role names it serves and null for any other name, so
		/// callers must check the result.
		/// </summary>
		public IQueryInterface queryInterface(string name) // (69,3)-(76,4)
		{
			// (70,4)-(75,5)
			if (name == "plotDefinitionBuilder" || name == "plugin")
			{
				// (71,5)-(71,21)
				return this;
			}
			// (74,4)-(74,16)
			return null;
		}
		/// <summary>
		/// Returns null for any option type other than "candlestickPlot", so other builders can
		/// claim it. For a match, it replaces option.encodings.values with the stock conversion
		/// when values is set. This changes the caller's option object before the definition reads
		/// it.
		/// </summary>
		public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, GrapeCity.DataVisualization.Options.IPlotOption option, IPlotDefinitionBuildContext context) // (89,3)-(103,4)
		{
			// (90,4)-(102,5)
			if (option.type == "candlestickPlot")
			{
				// (93,5)-(95,6)
				if (option.encodings != null)
				{
					// (94,6)-(94,30)
					if (option.encodings.values != null)
					{
						// (94,31)-(94,95)
						option.encodings.values = _StockValueEncodingOptionExtension._fromEncodingOption(option.encodings);
					}
				}
				// (97,5)-(101,78)
				return new _CandlestickPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option);
			}
			// (103,4)-(103,16)
			return null;
		}
		// (105,3)-(105,88)
		public static readonly _CandlestickPlotPlugin _defaultPlugin = new _CandlestickPlotPlugin();
	}
}
