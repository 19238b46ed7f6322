/*
 * Supplies the fallback data-label layout builder. It answers queryInterface for the generic
 * plugin type and for its own name, and builds a generic list layout policy for any plot view. Its
 * priority is 0, against 255 for the pie builder.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultNativeDataLabelLayoutPlugin : INativeDataLabelLayoutBuilder
	{
		public _DefaultNativeDataLabelLayoutPlugin()
		{
			name = "DefaultDataPointLabelLayoutPlugin";
			type = "DataLabelLayoutPlugin";
			priority = 0;
		}

		public string name { get; private set; }
		public string type { get; private set; }
		public double priority { get; private set; }

		public IQueryInterface queryInterface(string name)
		{
			if (name == "DataLabelLayoutPlugin" || name == "DefaultDataPointLabelLayoutPlugin")
				return this;
			return null;
		}

		public IPlotDataLabelViewListLayoutPolicy _buildDataLabelLayout(IPlotView plotView)
		{
			// The result is always a new object, so every plot view that reaches this builder gets
			// a layout.
			return new _PlotDataLabelViewListLayoutPolicy<IPlotView>(plotView);
		}

		public static readonly _DefaultNativeDataLabelLayoutPlugin _defaultPlugin = new _DefaultNativeDataLabelLayoutPlugin();
	}
}
