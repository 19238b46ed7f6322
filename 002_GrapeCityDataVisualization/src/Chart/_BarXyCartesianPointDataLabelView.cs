/*
 * Draws the data label of a bar on an x/y Cartesian chart, hiding it when the bar's value falls
 * outside the y-axis range and the label lies entirely outside the clip area. The label first lays
 * itself out with no rectangle and a fresh render context, then decides whether clipping applies,
 * and only then passes drawing to the base class.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarXyCartesianPointDataLabelView<TPointView, TOption> :
        _XyCartesianPointDataLabelView<TPointView, TOption>
        where TPointView : class, IBarXyCartesianPointView
        where TOption : class, IPlotConfigTextOption
    {
        public _BarXyCartesianPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(
            ownerView, content, option)
        {

        }

        /// <summary>
        /// Clipping is considered only for non-range points whose display value is below the axis
        /// minimum or above its maximum. Each number is compared after passing through
        /// _Utility._toNonNullNumber with 0 as the second argument.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            this._layout(render, null, new _RenderContext());
            bool needToClip = false;
            if (!this._pointView._isRangePointView())
            {
                var axisY = this._pointView._getCartesianSeriesView()._getCartesianGroupView()._yAxisView();
                var value = this._pointView._getDisplayValue();
                if (value != null)
                {
                    var high = value.value;
                    var low = axisY._scaleModel._minimum;
                    if (_Utility._toNonNullNumber(high, 0) < _Utility._toNonNullNumber(low, 0))
                    {
                        needToClip = true;
                    }
                    else
                    {
                        var fixLow = axisY._scaleModel._maximum;
                        if (_Utility._toNonNullNumber(high, 0) > _Utility._toNonNullNumber(fixLow, 0))
                        {
                            needToClip = true;
                        }
                    }
                }
            }

            var dataLabelsRectangle = context._dataLabelClipRectangle;
            var rect = _rotatedRectangle();
            // When clipping applies, the label is drawn if at least one corner of its rotated
            // rectangle lies inside the clip rectangle, and it is skipped otherwise. Example: an
            // axis from 0 to 100 with value 120 marks the label for clipping, but it still draws
            // if any corner falls inside. Without a clip rectangle, or when no clipping applies,
            // base drawing always runs.
            if (dataLabelsRectangle != null && needToClip)
            {
                if (dataLabelsRectangle.contains(rect.leftTop) ||
                    dataLabelsRectangle.contains(rect.leftBottom) ||
                    dataLabelsRectangle.contains(rect.rightTop) ||
                    dataLabelsRectangle.contains(rect.rightBottom))
                {
                    base._drawView(render, context);
                    return;
                }
            }
            else
            {
                base._drawView(render, context);
                return;
            }

        }
    }

}
