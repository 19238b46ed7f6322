/*
 * Base for policies that order the plot views of a coordinate system view; it stores the owning
 * view for subclasses, which act on it in _apply.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BasePlotViewOrderPolicy<TOwnerView>:IPlotViewOrderPolicy where TOwnerView : class, ICoordinateSystemView, IWithPlotViews
    {
        protected readonly TOwnerView _coordinateSystemView;

        public abstract void _apply();

        public _BasePlotViewOrderPolicy(TOwnerView coordinateSystemView)
        {
            _coordinateSystemView = coordinateSystemView;
        }
    }
}
