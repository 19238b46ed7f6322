using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
	public partial class _BELROVANSmartLayoutBuilder {
		public static IGCESLineSmartLayouter build(IPlotView plotView,IGCESDataLabelOption option) {
			if(plotView is ICartesianPlotView) {
				var  cartesianPlotView  =  plotView as ICartesianPlotView;
				var  axisMode  =  cartesianPlotView._getAxisMode();
				// Cartesian views use the Cartesian layouter, except in axis modes xy7 and xy11.
				// Those modes, like non-Cartesian views, get the generic layouter.
				if(axisMode!=GrapeCity.DataVisualization.Options.AxisMode.xy7&&axisMode!=GrapeCity.DataVisualization.Options.AxisMode.xy11) {
					return new _BELROVANCartesianSmartLayouter(cartesianPlotView,option);
				}
			}
			return new _BELROVANLabelSmartLayouter(plotView,option);
		}
	}
}
