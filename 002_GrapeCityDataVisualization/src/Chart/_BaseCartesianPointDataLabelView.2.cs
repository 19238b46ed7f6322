/*
 * Supplies cartesian point data labels with the point view's bounding rectangle and a default
 * stroke color, both read from the _pointView held by the base class. A missing bounding rectangle
 * becomes an empty one, and a missing legend color falls back to the point's cartesian series
 * color.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseCartesianPointDataLabelView<TPointView> : _BaseDataPointLabelView<TPointView> where TPointView : ICartesianPointView
    {
        public _BaseCartesianPointDataLabelView(TPointView pointView, IDataLabelContent content, IPlotConfigTextOption option) : base(pointView, content, option)
        {
        }

        protected IRectangle _getRectangle()
        {
            var boundingRectangle = _pointView._getBoundingRectangle();

            if (boundingRectangle == null)
            {
                // Callers get an empty rectangle rather than null when the point has no bounds.
                return _DrawingUtility._buildEmptyRectangle();
            }

            return boundingRectangle;
        }

        protected override IColor _defaultStrokeColor()
        {
            var legendColor = _pointView._getLegendColor();

            if (legendColor == null)
            {
                return _pointView._getCartesianSeriesView()._getSeriesColor();
            }

            return legendColor;
        }
    }
}
