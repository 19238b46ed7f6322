using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
	public partial class _BELROVANSmartLayoutBuilder {
		public static IGCESLineSmartLayouter build(IPlotView plotView,IGCESDataLabelOption option) {
			if(plotView is ICartesianPlotView) {
				var  cartesianPlotView  =  plotView as ICartesianPlotView;
				var  axisMode  =  cartesianPlotView._getAxisMode();
				// Cartesian views use the Cartesian layouter, except in axis modes radial and polygonal.
				// Those modes, like non-Cartesian views, get the generic layouter.
				if(axisMode!=GrapeCity.DataVisualization.Options.AxisMode.Radial&&axisMode!=GrapeCity.DataVisualization.Options.AxisMode.Polygonal) {
					return new _BELROVANCartesianSmartLayouter(cartesianPlotView,option);
				}
			}
			return new _BELROVANLabelSmartLayouter(plotView,option);
		}
	}
}
