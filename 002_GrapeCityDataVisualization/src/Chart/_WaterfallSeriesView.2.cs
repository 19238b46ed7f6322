/*
 * Waterfall series view that picks the shape of each bar point view from the axis mode.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _WaterfallSeriesView : _BarCartesianSeriesView
    {
        public _WaterfallSeriesView(ICartesianGroupView ownerView, ICartesianSeriesData data) : base(ownerView, data)
        {
        }

        protected override IBarCartesianPointView _createCartesianPointView(ICartesianSeriesView seriesView, ICartesianPointData data)
        {
            var axisMode = _getAxisMode();

            // Radial and polygonal axes get radial bar points, while cartesian and any other mode
            // use plain bar points.
            switch (axisMode) {
                case AxisMode.Cartesian: return _createBarPointView(seriesView, data);
                case AxisMode.Radial:
                case AxisMode.Polygonal: return _createRadialBarPointView(seriesView, data);
                default: return _createBarPointView(seriesView, data);
            }
        }
    }
}
