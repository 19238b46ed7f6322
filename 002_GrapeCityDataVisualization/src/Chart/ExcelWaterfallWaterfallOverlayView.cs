/*
 * Computes the line segment drawn between two consecutive waterfall bars for the Excel-style
 * connector overlay. _buildGraphicsShape reads both axes' reversal flags from the cartesian group
 * view, then picks edges of the current and next bar rectangles depending on whether the axes are
 * swapped. The two private helpers choose a bar's start edge by passing an axis-reversal flag and
 * the bar's sign to _xor. When the next point's waterfallType is "Decrease", the end point comes
 * from the next bar's own edge; otherwise the segment stays level with its start.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelConnectLineWaterfallOverlayItemView<TOption, TDefinition, TOwnerView> :
        _ConnectLineWaterfallOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, IWaterfallConnectLineOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IConnectLineWaterfallOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _ExcelConnectLineWaterfallOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
        }
        /// <summary>
        /// Chooses a top or bottom edge: the bottom when _xor(reserved, negative) is false, the top
        /// otherwise.
        /// </summary>
        private double _getConnectLineInternalStartValue(IBarXyCartesianPointView pointView, bool reserved)
        {
            if (!this._xor(reserved, this._isNegative(pointView)))
            {
                return pointView._getBarRectangle().bottom;
            }
            else
            {
                return pointView._getBarRectangle().top;
            }
        }

        /// <summary>
        /// Left/right counterpart used when axes are swapped: the left edge when _xor(reserved,
        /// negative) is false, the right edge otherwise.
        /// </summary>
        private double _getConnectLineExternalStartValue(IBarXyCartesianPointView pointView, bool reserved)
        {
            if (!this._xor(reserved, this._isNegative(pointView)))
            {
                return pointView._getBarRectangle().left;
            }
            else
            {
                return pointView._getBarRectangle().right;
            }
        }

        protected override ILineGraphicsShape _buildGraphicsShape(ICartesianPointView pointView, ICartesianPointView nextPointView, IStyle style)
        {
            var groupView = this._getCartesianGroupView();
            // isVerticalAxisReversed is read from the horizontal axis view and drives the
            // left/right choices below; isHorizontalAxisReversedReversed is read from the vertical
            // axis view and drives the top/bottom choices.
            var isVerticalAxisReversed = groupView._horizontalAxisView()._scaleModel._getReversed();
            var isHorizontalAxisReversedReversed = groupView._verticalAxisView()._scaleModel._getReversed();

            // Any pair other than two bar views whose next point is a waterfall model falls
            // through to null, drawing no connector.
            if (pointView is IBarXyCartesianPointView)
            {
                if (nextPointView is IBarXyCartesianPointView)
                {
                    if (nextPointView is IWaterfallPointModel)
                    {
                        var view = pointView as IBarXyCartesianPointView;
                        var nextView = nextPointView as IBarXyCartesianPointView;
                        var waterfallPointModel = nextPointView as IWaterfallPointModel;

                        //垂直axis
                        if (this._isSwapedAxes())
                        {
                            // Swapped axes: x starts at the current bar's value edge, and y runs
                            // from the current bar's top to the next bar's bottom, or bottom to
                            // top when reversed.
                            var x1 = this._getConnectLineExternalStartValue(view, isVerticalAxisReversed);
                            var y1 = isHorizontalAxisReversedReversed ? view._getBarRectangle().bottom : view._getBarRectangle().top;

                            // Only a decreasing next bar moves the end x to that bar's own value
                            // edge; for other types x2 equals x1, so the line runs straight across
                            // the gap.
                            var x2 = waterfallPointModel.waterfallType == "Decrease" ? this._getConnectLineExternalStartValue(nextView, isVerticalAxisReversed) : x1;
                            var y2 = isHorizontalAxisReversedReversed ? nextView._getBarRectangle().top : nextView._getBarRectangle().bottom;
                            return new _LineGraphicsShape(x1, y1, x2, y2, style, null, null);
                        }
                        else
                        {
                            // Unswapped axes: the segment spans the gap from the current bar's
                            // right side to the next bar's left side, mirrored when reversed.
                            var x1 = isVerticalAxisReversed ? view._getBarRectangle().left : view._getBarRectangle().right;
                            var y1 = this._getConnectLineInternalStartValue(view, isHorizontalAxisReversedReversed);

                            var x2 = isVerticalAxisReversed ? nextView._getBarRectangle().right : nextView._getBarRectangle().left;
                            // As in the swapped case, only "Decrease" takes the end height from
                            // the next bar; otherwise y2 equals y1 and the line is horizontal.
                            var y2 = waterfallPointModel.waterfallType == "Decrease" ? this._getConnectLineInternalStartValue(nextView, isHorizontalAxisReversedReversed) : y1;
                            return new _LineGraphicsShape(x1, y1, x2, y2, style, null, null);
                        }
                    }
                }
            }

            return null;

        }
    }

}
