/*
 * Builds text point views for a cartesian series, one for each point in the series data and in the
 * data's order. Points whose group uses a range value encoding get no text view and are skipped,
 * so the view list can be shorter than the data.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextCartesianSeriesView : _BaseCartesianSeriesView<ICartesianGroupView, ITextCartesianPointView>, ITextCartesianSeriesView, IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption
    {
        public _TextCartesianSeriesView(ICartesianGroupView ownerView, ICartesianSeriesData data) : base(ownerView, data)
        {
        }

        protected override void _appendPointViews(List<ITextCartesianPointView> pointViews, ICartesianSeriesData dataModel)
        {
            var points = dataModel._getCartesianPointsData();

            foreach (var pointData in points)
            {
                var pt = _createCartesianPointView(this, pointData);
                if (null != pt)
                {
                    pointViews.push(pt);
                }
            }
        }

        protected override ITextCartesianPointView _createCartesianPointView(ICartesianSeriesView seriesView, ICartesianPointData data)
        {
            var valueDefinition = data._getCartesianGroupData()._yValueDefinition();
            // A null value definition falls through and still yields a text view.
            if (valueDefinition != null)
            {
                if (valueDefinition is IRangeValueEncodingDefinition)
                    return null;
            }
            
            // The index is the number of point views that seriesView reports when this view is
            // made.
            return new _TextCartesianPointView(seriesView, data, seriesView._getCartesianPointViews().Count, null);
        }
    }
}
