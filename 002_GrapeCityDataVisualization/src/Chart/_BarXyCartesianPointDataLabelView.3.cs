using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarXyCartesianPointDataLabelView<TPointView, TOption> : _XyCartesianPointDataLabelView<TPointView, TOption>
        where TPointView : class, IBarXyCartesianPointView
        where TOption : class, IPlotConfigTextOption
    {
        public _BarXyCartesianPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        {
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Layout first, in a fresh context, so the rotated rectangle below matches the current
            // label.
            _layout(render, null, new _RenderContext());
            var renderRect = context._dataLabelClipRectangle;
            var labelRect = _rotatedRectangle();

            // Cleared when a non-range bar's value lies outside the y-axis scale; that label is
            // then drawn only if it fits the clip area.
            var visible = true;
            var axisView = _pointView._getCartesianSeriesView()._getCartesianGroupView()._yAxisView();
            // Range bars skip this check, so their labels are drawn regardless of clipping.
            if (!_pointView._isRangePointView())
            {
                var value = _pointView._getDisplayValue();
                if (value != null)
                {
                    var num = value.value;
                    var max = axisView._scaleModel._maximum;
                    if (_Utility._toNonNullNumber(num) > _Utility._toNonNullNumber(max))
                    {
                        visible = false;
                    }
                    else
                    {
                        var min = axisView._scaleModel._minimum;
                        if (_Utility._toNonNullNumber(num) < _Utility._toNonNullNumber(min))
                        {
                            visible = false;
                        }
                    }
                }
            }

            // With no clip rectangle every label is drawn; otherwise all four rotated corners of an
            // out-of-range label must lie inside it.
            if ((renderRect == null || visible == true) || (renderRect.contains(labelRect.leftTop) && renderRect.contains(labelRect.leftBottom) && renderRect.contains(labelRect.rightTop) && renderRect.contains(labelRect.rightBottom)))
            {
                base._drawView(render, context);
            }
        }
    }
}
