/*
 * Series view for scatter plots whose point views are symbol views: polar ones for any
 * non-Cartesian axis mode and x/y ones for Cartesian mode.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <inheritdoc />
    public class _ScatterCartesianSeriesView<TOwnerView> :
        _BaseCartesianSeriesView<ICartesianPlotDefinition, TOwnerView, ICartesianSeriesData, ISymbolCartesianPointView>
        where TOwnerView : class, ICartesianGroupView, IWithDefinition<ICartesianPlotDefinition>
    {
        /// <inheritdoc />
        public _ScatterCartesianSeriesView(TOwnerView ownerView, ICartesianSeriesData data)
            : base(ownerView, data)
        {
        }

        /// <inheritdoc />
        protected override ISymbolCartesianPointView _createPointView(ICartesianPointData data)
        {
            // Each new point view gets the current point-view count as its index, e.g. 0 for the
            // first and 2 once two exist.
            return _getAxisMode() != AxisMode.Cartesian ? new _PolarSymbolCartesianPointView<_ScatterCartesianSeriesView<TOwnerView>>(this, data, _getPointViews().Count) : new _XySymbolCartesianPointView<_ScatterCartesianSeriesView<TOwnerView>>(this, data, _getPointViews().Count);
        }
    }

}
