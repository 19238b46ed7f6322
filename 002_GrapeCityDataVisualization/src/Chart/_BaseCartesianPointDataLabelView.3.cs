/*
 * Base for data labels of cartesian points, supplying the point's bounding rectangle and a default
 * stroke color for the label.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseCartesianPointDataLabelView<TPointView, TOption> : _BaseDataPointLabelView<TPointView, TOption> where TPointView : class, ICartesianPointView where TOption : class, IPlotConfigTextOption
    {
        public _BaseCartesianPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option):base(ownerView, content, option)
        {
        }

        protected IRectangle _getRectangle()
        {
            IRectangle rect = this._pointView._getBoundingRectangle();
            // Callers never receive null: a point without a bounding rectangle yields an empty
            // rectangle.
            if(rect == null) return _DrawingUtility._buildEmptyRectangle();
            return rect;
        }

        protected override IColor _defaultStrokeColor()
        {
            IColor defaultStrokeColor = this._pointView._getLegendColor();
            // Falls back to the series color when the point has no legend color; the result is
            // null only if both are null.
            if(defaultStrokeColor == null) defaultStrokeColor = this._pointView._getCartesianSeriesView()._getSeriesColor();
            return defaultStrokeColor;
        }
    }
}
