/*
 * A plugin that supplies the data-label layout for radial bar plots. Its builder returns a radial
 * Cartesian layout policy for any bar Cartesian plot view whose axis mode is Normal or Radial, and
 * null for every other view. It reads no label option and makes no pie check.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _RadialBarNativeDataLabelLayoutPlugin : INativeDataLabelLayoutBuilder, IQueryInterface, IPlugin
	{
		public static readonly _RadialBarNativeDataLabelLayoutPlugin _defaultPlugin = new _RadialBarNativeDataLabelLayoutPlugin();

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

		public _RadialBarNativeDataLabelLayoutPlugin()
		{
			name = "radial-bar-datalabel-layout-plugin/native";
			// The type is written here as a literal, not as the collection constant that the pie
			// plugins use.
			type = "datalabel-layout-plugin";
			priority = 0.0;
		}

		public IPlotDataLabelViewListLayoutPolicy _buildDataLabelLayout(IPlotView plotView)
		{
			AxisMode axisMode = default(AxisMode);
			if (plotView is ICartesianPlotView && plotView is IBarCartesianPlotView barCartesianPlotView)
			{
				axisMode = barCartesianPlotView._getCartesianPlotDefinition()._getAxisMode();
				// The first clause is true exactly when axisMode is Normal, so Normal and Radial
				// are the accepted modes.
				if (!(axisMode != AxisMode.Normal) || axisMode == AxisMode.Radial)
				{
					return new _RadialCartesianPlotDataLabelViewListLayoutPolicy<ICartesianPlotView>(barCartesianPlotView);
				}
			}
			return null;
		}

		public IQueryInterface queryInterface(string name)
		{
			// The match is case-sensitive; any other name returns null.
			if (name == "layoutbuilder" || name == "plugin")
			{
				return this;
			}
			return null;
		}
	}
}
