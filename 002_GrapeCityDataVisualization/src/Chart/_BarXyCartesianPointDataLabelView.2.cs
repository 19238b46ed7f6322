/*
 * Draws the label of a bar in an x-y chart. For range bars whose value lies beyond the vertical
 * axis range, the label is hidden when it falls wholly outside the clip area.
 */
using GrapeCity.DataVisualization.TypeScript;
using jsns = GrapeCity.DataVisualization.Chart;
using jsnst = GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarXyCartesianPointDataLabelView : _XyCartesianPointDataLabelView<IBarXyCartesianPointView>
    {
        public _BarXyCartesianPointDataLabelView(
            IBarXyCartesianPointView pointView, 
            IDataLabelContent content,
            Options.IPlotConfigTextOption option)
            : base(pointView, content, option)
        {
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Layout is redone with no rectangle and a fresh context, so _rotatedRectangle
            // reflects the current geometry before the clip test.
            _layout(render, null, new _RenderContext());

            var clipRectangle = context._dataLabelClipRectangle;
            bool clipRenderLabels = default;
            IAxisView verticalAxis;
            if (_pointView._isRangePointView())
            {
                verticalAxis = _pointView._getCartesianSeriesView()._getCartesianGroupView()._yAxisView();
                var pointValue = _pointView._getDisplayValue();
                var value = pointValue?.value;
                var maximum = verticalAxis._scaleModel._maximum;
                // A missing maximum, minimum or value counts as 0. With an axis from 0 to 100, a
                // value of 120 turns clipping on; a point with no display value never does.
                var max = maximum == default ? 0 : maximum.Value;
                var minimum = verticalAxis._scaleModel._minimum;
                var min = minimum == default ? 0 : minimum.Value;
                var leftValue = value == default ? 0 : value.Value;
                if (pointValue != null && (leftValue > max || leftValue < min))
                {
                    clipRenderLabels = true;
                }
            }
            var rect = _rotatedRectangle();
            // The label is drawn unless clipping applies and none of its four rotated corners lies
            // inside the clip rectangle. Non-range points and a null clip rectangle always draw.
            if (clipRectangle == null || !clipRenderLabels
                || clipRectangle.contains(rect.leftTop)
                || clipRectangle.contains(rect.leftBottom)
                || clipRectangle.contains(rect.rightTop)
                || clipRectangle.contains(rect.rightBottom))
            {

                base._drawView(render, context);
            }

        }

    }
}
