/*
 * Builds the pie-style data-label layout for bar-type cartesian plot views that are drawn as pies,
 * drawn on a radial axis, or have no axis and ask for overlapping labels to be laid out. Every
 * other view gets null, so the caller can try another builder.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PieNativeDataLabelLayoutPlugin : INativeDataLabelLayoutBuilder
	{
		public _PieNativeDataLabelLayoutPlugin()
		{
			name = "DefaultPieDataLabelLayoutPlugin";
			type = "DataLabelLayoutPlugin";
			priority = 255;
		}

		public string name { get; private set; }
		public string type { get; private set; }
		public double priority { get; private set; }

		public IQueryInterface queryInterface(string name)
		{
			if (name == "DataLabelLayoutPlugin" || name == "DefaultPieDataLabelLayoutPlugin")
				return this;
			return null;
		}

		public IPlotDataLabelViewListLayoutPolicy _buildDataLabelLayout(IPlotView plotView)
		{
            if (plotView is ICartesianPlotView)
            {
                if (plotView is IBarCartesianPlotView)
                {
                    var barPlotView = plotView as IBarCartesianPlotView;
                    var axisMode = barPlotView._getAxisMode();
                    // A bar view with AxisMode.none qualifies only when its data label option sets
                    // overlappingLabels to layout. With AxisMode.Radial or _isPie true, it
                    // qualifies whatever that option says.
                    if (barPlotView._isPie()
                        || axisMode == AxisMode.Radial
                        || (axisMode == AxisMode.none
                            && barPlotView._getDataLabelDefinitionForPointView()._getDataLabelOption().overlappingLabels == OverlappingLabels.layout))
                    {
                        return new _PiePlotDataLabelViewLayout<IBarCartesianPlotView>(barPlotView);
                    }
                }
            }
		    return null;
		}

		public static readonly _PieNativeDataLabelLayoutPlugin _defaultPlugin = new _PieNativeDataLabelLayoutPlugin();
	}
}
