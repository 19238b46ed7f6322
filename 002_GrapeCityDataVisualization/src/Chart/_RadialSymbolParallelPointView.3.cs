/*
 * Places a point of a radial parallel plot on the axis view whose category value equals this
 * point's, converting the point's raw value through that axis's `_toLocation`.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialSymbolParallelPointView<TOwnerView>
        : _BaseSymbolParallelPointView<TOwnerView>
        where TOwnerView : class, IParallelSeriesView, IWithDefinition<IParallelPlotDefinition>
    {
        public _RadialSymbolParallelPointView(
            TOwnerView seriesView,
            IParallelCategoryValueModel categoryValue,
            IParallelPointData pointDataModel)
            : base(seriesView, categoryValue, pointDataModel)
        {
        }

        protected override IPoint _calculateLocation()
        {
            IPoint res = null;

            var categoryValue = _getCategoryValue();
            foreach (var axisView in _getParallelSeriesView()._getParallelPlotView()._getAxisViews())
            {
                // Uses `==` on the category values; the first matching axis wins. If none matches,
                // null is returned and layout hides the point.
                if (axisView._getCategoryValue() == categoryValue)
                {
                    res = axisView._toLocation(_getValue().rawValue);
                    break;
                }
            }

            return res;
        }       
    }
}
