/*
 * Builds the view for one bar on a polygonal cartesian chart. It reuses the radial bar base
 * unchanged and overrides only the bar's horizontal bounds and its data label creation.
 */
using System;
using GrapeCity.DataVisualization.Options;
using static System.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PolygonalBarCartesianPointView: _BarRadialCartesianPointView
    {
        public _PolygonalBarCartesianPointView(
            ICartesianSeriesView ownerView,
            ICartesianPointData data,
            int index,
            IQueryInterface pointViewLayout,
            IPointStyleBuilder pointStyleBuilder
            ) : base(ownerView, data, index, pointViewLayout, pointStyleBuilder)
        {
        }

        protected override double _getMinXValue(double xValue, double xOffset, double width, double barWidth)
        {
            // The bar spans the full width, centred on the offset x: xValue 3, xOffset 0.2 and
            // width 1 give 2.7 here and 3.7 below.
            return xValue + xOffset - width * 0.5;
        }

        protected override double _getMaxXValue(double xValue, double xOffset, double width, double barWidth)
        {
            return xValue + xOffset + width * 0.5;
        }

        public override IDataLabelView _createDataLabelView(GrapeCity.DataVisualization.Options.IPlotConfigTextOption option)
        {
            // When the point has no label content, no label view is built and the caller gets
            // null.
            IDataLabelContent label = _dataLabel();
            if (label != null)
            {
                return new _BarPolygonalCartesianPointDataLabelView(this,
                    label,
                    option
                    );
            }
            return null;
        }
    }
}
