// Copies kept out of the build, moved unchanged from TextSeriesView.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Builds one text point view per point of the series data. Points are skipped when their
    /// group's y value definition is a range encoding. Each view gets the current count of the
    /// series' point views.
    /// </summary>
    public class _TextCartesianSeriesView<TOwnerView> : _BaseCartesianSeriesView<ICartesianPlotDefinition, TOwnerView, ICartesianSeriesData, ITextCartesianPointView>, ITextCartesianSeriesView where TOwnerView : class, ICartesianGroupView, IWithDefinition<ICartesianPlotDefinition>
    {
        public _TextCartesianSeriesView(TOwnerView ownerView, ICartesianSeriesData data) : base(ownerView, data)
        {
        }

        protected override void _appendPointViews(List<ITextCartesianPointView> pointViews, ICartesianSeriesData dataModel)
        {
            var pointsData = dataModel._getCartesianPointsData();
            // Points for which _createPointView returns null are left out, so the list can be
            // shorter than the data.
            foreach (var pointData in pointsData)
            {
                var pointView = _createPointView(pointData);
                if (pointView != null)
                {
                    pointViews.push(pointView);
                }
            }
        }

        protected override ITextCartesianPointView _createPointView(ICartesianPointData data)
        {
            var valueEncodingDefinition = data._getCartesianGroupData()._yValueDefinition();
            // A range-valued y encoding yields no text point at all.
            if (valueEncodingDefinition != null && valueEncodingDefinition is IRangeValueEncodingDefinition)
                return null;

            // The third argument is the current count of _getPointViews().
            return new _TextCartesianPointView<_TextCartesianSeriesView<TOwnerView>>(this, data, _getPointViews().Count);
        }
    }
}
