/*
 * Places a radial-chart symbol by finding the first axis view whose category value matches this
 * point's, then converting the point's raw value to a location through that axis.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Chart
{
    // 标记符视图，用于Radial图表
    public class _RadialSymbolParallelPointView<TOwnerView> : _BaseSymbolParallelPointView<TOwnerView>
        where TOwnerView : class, IParallelSeriesView, IWithDefinition<IParallelPlotDefinition>
    {
        public _RadialSymbolParallelPointView(TOwnerView seriesView, IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel) : base(seriesView, categoryValue, pointDataModel)
        {
        }

        protected override IPoint _calculateLocation()
        {
            var categoryValue = this._getCategoryValue();
            foreach (var axis in this._getParallelSeriesView()._getParallelPlotView()._getAxisViews())
            {
                if (axis._getCategoryValue() != categoryValue)
                {
                    continue;
                }
                var centerCircleLocation = axis._toLocation(this._getValue().rawValue);
                return centerCircleLocation;
            }

            // If no axis matches, the location is null, which makes layout hide the point.
            return null;
        }
    }
}
