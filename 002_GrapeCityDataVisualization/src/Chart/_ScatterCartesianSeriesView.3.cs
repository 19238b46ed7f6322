/*
 * Scatter series view that turns each point's data into a symbol point view. The axis mode
 * reported by the base view decides whether points are laid out on x/y axes or in polar form.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ScatterCartesianSeriesView<TOwnerView> : _BaseCartesianSeriesView<ICartesianPlotDefinition, TOwnerView, ICartesianSeriesData, ISymbolCartesianPointView>
        where TOwnerView : class, ICartesianGroupView, IWithDefinition<ICartesianPlotDefinition>
    {
        public _ScatterCartesianSeriesView(TOwnerView ownerView, ICartesianSeriesData data) : base(ownerView, data)
        {
        }

        /// <summary>
        /// Cartesian mode gives an XY symbol view, and any other mode gives a polar one. The new
        /// view's index is the number of point views already held, so with three existing views the
        /// new one gets index 3.
        /// </summary>
        protected override ISymbolCartesianPointView _createPointView(ICartesianPointData data)
        {
            return _getAxisMode() == AxisMode.Cartesian ?
                (ISymbolCartesianPointView) new _XySymbolCartesianPointView<_ScatterCartesianSeriesView<TOwnerView>>(this, data, _getPointViews().Count) :
                new _PolarSymbolCartesianPointView<_ScatterCartesianSeriesView<TOwnerView>>(this, data, _getPointViews().Count);
        }
    }
}
