/*
 * Places a point on a radial parallel plot by finding the axis view for the point's category and
 * asking that axis to convert the point's raw value into a location.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialSymbolParallelPointView<TOwnerView, TPointDataModel> : _BaseSymbolParallelPointView<TOwnerView, TPointDataModel>
        where TOwnerView : IParallelSeriesView
        where TPointDataModel : IParallelPointData
    {
        public _RadialSymbolParallelPointView(TOwnerView seriesView, IParallelCategoryValueModel categoryValue, TPointDataModel pointDataModel, IPointStyleBuilder pointStyleBuilder)
            : base(seriesView, categoryValue, pointDataModel, pointStyleBuilder)
        { }
        /// <summary>
        /// Returns null when no axis view matches the category, which makes layout hide the point.
        /// </summary>
        protected override IPoint _calculateLocation()
        {
            IParallelCategoryValueModel categoryValue = _getCategoryValue();
            foreach (var axisView in _getParallelSeriesView()._getParallelPlotView()._getAxisViews())
            {
                // The category values are compared by reference, so only the axis holding the same
                // model object matches.
                if (axisView._getCategoryValue() != categoryValue)
                {
                    continue;
                }
                // The first matching axis decides the location; any later axis for the same
                // category is never consulted.
                var point = axisView._toLocation(_getValue().rawValue);
                return point;
            }
            return null;
        }
    }
}
