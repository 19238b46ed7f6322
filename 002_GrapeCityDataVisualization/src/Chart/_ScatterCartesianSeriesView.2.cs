/*
 * Scatter series view that picks a symbol point view class from the series' axis mode. Cartesian
 * gets xy symbols, Radial gets radial symbols, and any other mode falls back to polygonal symbols.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ScatterCartesianSeriesView : _BaseCartesianSeriesView<ICartesianGroupView, ISymbolCartesianPointView>, IScatterCartesianSeriesView
    {
        public _ScatterCartesianSeriesView(ICartesianGroupView ownerView, ICartesianSeriesData data) : base(ownerView, data)
        {
        }

        protected override ISymbolCartesianPointView _createCartesianPointView(ICartesianSeriesView seriesView, ICartesianPointData data)
        {
            AxisMode axisMode = this._getAxisMode();
            if (axisMode == GrapeCity.DataVisualization.Options.AxisMode.Cartesian)
            {
                // The index is the count of point views the passed series already holds. With two
                // views present, the new one gets index 2, so indices stay unique only if each
                // view is added before the next is created.
                return new _XySymbolCartesianPointView(seriesView, data, seriesView._getCartesianPointViews().Count);
            }
            else if (axisMode == GrapeCity.DataVisualization.Options.AxisMode.Radial)
            {
                return new _RadialSymbolCartesianPointView(seriesView, data, seriesView._getCartesianPointViews().Count);
            }
            else
            {
                // Every mode that is neither Cartesian nor Radial ends here.
                return new _PolygonalSymbolCartesianPointView(seriesView, data, seriesView._getCartesianPointViews().Count);
            }
        }
    }
}
