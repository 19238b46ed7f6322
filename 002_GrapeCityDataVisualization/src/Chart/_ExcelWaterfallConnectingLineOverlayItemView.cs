/*
 * Builds the connector line between two adjacent waterfall bars for the Excel-style waterfall
 * overlay. _buildGraphicsShape reads the bar rectangles of the current and next point and picks
 * the edges to join from axis reversal and whether the axes are swapped. The private helpers
 * choose the edge on the value axis from the reversal flag and _isNegative. When the next point
 * has a non-empty waterfallType, the line keeps the start's value-axis coordinate instead of
 * meeting the next bar.
 */
using System.Linq.Expressions;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelWaterfallConnectingLineOverlayItemView : _WaterfallConnectLineOverlayItemView
    {

        public _ExcelWaterfallConnectingLineOverlayItemView(IWaterfallConnectLineOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
            
        }

        /// <summary>
        /// Callers pass the vertical reversal flag. The top edge is used when _xor of that flag and
        /// _isNegative is true, and the bottom edge otherwise.
        /// </summary>
        private double __getBarRectangleTop(IBarXyCartesianPointView point1View, bool isFalseWaterfall)
        {
            if (_xor(isFalseWaterfall, _isNegative(point1View)))
            {
                return point1View._getBarRectangle().top;
            }
            else
            {
                return point1View._getBarRectangle().bottom;
            }
        }

        /// <summary>
        /// Same selection as __getBarRectangleTop, used for swapped axes: the right edge when _xor
        /// of the horizontal reversal flag and _isNegative is true, the left edge otherwise.
        /// </summary>
        private double __getBarRectangleLeft(IBarXyCartesianPointView point1View, bool isFalseWaterfall)
        {
            if (_xor(isFalseWaterfall, _isNegative(point1View)))
            {
                return point1View._getBarRectangle().right;
            }
            else
            {
                return point1View._getBarRectangle().left;
            }
        }

        protected override ILineGraphicsShape _buildGraphicsShape(ICartesianPointView pointView, ICartesianPointView nextPointView, IStyle style)
        {
           
            // Both views must be bar views, and the next one must also expose
            // IWaterfallPointModel. Any other pairing yields null, so no connector is drawn.
            if ((pointView is IBarXyCartesianPointView) && (nextPointView is IBarXyCartesianPointView) && (nextPointView is IWaterfallPointModel))
            {

                var point1View = pointView as IBarXyCartesianPointView;
                var point2Model = nextPointView as IWaterfallPointModel;
                var point2View = nextPointView as IBarXyCartesianPointView;

                var cartesianGroupView = _getCartesianGroupView();
                var isHorizontallyReversed = cartesianGroupView._horizontalAxisView()._scaleModel._getReversed();
                var isVerticallyReversed = cartesianGroupView._verticalAxisView()._scaleModel._getReversed();
                // With swapped axes, y runs from the first bar's bottom to the next bar's top
                // (flipped when vertically reversed), and x comes from the value-axis edge helper.
                if (_isSwapedAxes())
                {

                    double x0 = __getBarRectangleLeft(point1View, isHorizontallyReversed);
                    double y0 = (isVerticallyReversed) ? point1View._getBarRectangle().top : point1View._getBarRectangle().bottom;
                    // A non-empty waterfallType reuses x0, so the line is vertical instead of
                    // meeting the next bar's edge.
                    double x1 = (point2Model.waterfallType == string.Empty) ? __getBarRectangleLeft(point2View, isHorizontallyReversed) : x0;
                    double y1 = (isVerticallyReversed) ? point2View._getBarRectangle().bottom : point2View._getBarRectangle().top;
                    return new _LineGraphicsShape(x0, y0, x1, y1, style);
                }
                else
                {
                    double x0 = (isHorizontallyReversed) ? point1View._getBarRectangle().left : point1View._getBarRectangle().right;
                    double y0 = __getBarRectangleTop(point1View, isVerticallyReversed);
                    double x1 = (isHorizontallyReversed) ? point2View._getBarRectangle().right : point2View._getBarRectangle().left;
                    // Likewise, a non-empty waterfallType keeps y1 equal to y0, giving a
                    // horizontal line at the first bar's level.
                    double y1 = (point2Model.waterfallType == string.Empty) ? __getBarRectangleTop(point2View, isVerticallyReversed) : y0;
                    return new _LineGraphicsShape(x0, y0, x1, y1, style);
                }
            }
            
            return null;
        }
    }
}
