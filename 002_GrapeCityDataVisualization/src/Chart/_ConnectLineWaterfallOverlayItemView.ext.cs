/*
 * Draws connector lines between neighbouring bars of each series in a waterfall chart. At draw
 * time, _drawView builds one style from the owner overlay's default style and the option's
 * connectorLineStyle. It then walks every group and series of the plot and asks
 * _buildGraphicsShape for a line between each pair of visible neighbouring point views. The
 * collected lines are drawn inside the plot's clipping region. Which bar edges a line joins
 * depends on axis swapping, axis reversal and _isNegative.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Infra;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ConnectLineWaterfallOverlayItemView<TOption,TDefinition,TOwnerView> : _BaseCartesianOverlayItemView<TOption,TDefinition,TOwnerView>, IWaterfallConnectLineOverlayItemView
        where TOption : class,Options.IWaterfallConnectLineOverlayOption 
        where TDefinition : class,IOverlayDefinition
        where TOwnerView : class,IConnectLineWaterfallOverlayView, IWithDefinition<TDefinition>,Options.IWithOption<TOption>
    {
        /// <summary>
        /// Replaced at the start of every non-label draw, so it holds only the lines of the latest
        /// draw pass.
        /// </summary>
        private List<ILineGraphicsShape> lineShapes = new List<ILineGraphicsShape>();

        public _ConnectLineWaterfallOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView, overlayGroupView)
        {
        }

        /// <summary>
        /// Returns the base class's _owner as the connect-line overlay; used to fetch its default
        /// style.
        /// </summary>
        public IConnectLineWaterfallOverlayView _ConnectLineWaterfallOverlayView()
        {
            return (IConnectLineWaterfallOverlayView)this._owner;
        }

        /// <summary>
        /// Empty because all line geometry is computed in _drawView from the bar rectangles.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
        }

        /// <summary>
        /// Starts from an empty style, applies the overlay's default stroke, then the option's
        /// connectorLineStyle, so the option's settings are applied last.
        /// </summary>
        private IStyle _buildConnectorLineStyle()
        {
            var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            _StyleUtility._applyStyle(style, this._ConnectLineWaterfallOverlayView()._getDefaultStyle());
            _OptionUtility._applyLineStyleFromStyleOption(style, this._getOption().connectorLineStyle);
            return style;
        }

        /// <summary>
        /// Returns a line from one bar to the next, or null unless both point views are bar point
        /// views; _drawView drops null results.
        /// </summary>
        protected virtual ILineGraphicsShape _buildGraphicsShape(ICartesianPointView pointView, ICartesianPointView nextPointView, IStyle style)
        {
            var groupView = this._getCartesianGroupView();
            var horizontalReversed = groupView._horizontalAxisView()._scaleModel._getReversed();
            var verticalReversed = groupView._verticalAxisView()._scaleModel._getReversed();

            if (pointView is IBarXyCartesianPointView && nextPointView is IBarXyCartesianPointView)
            {
                var barPointView = pointView as IBarXyCartesianPointView;
                var nextBarPointView = nextPointView as IBarXyCartesianPointView;

                // With swapped axes the roles flip: _xor of horizontal reversal and _isNegative
                // picks left or right edges, and vertical reversal alone picks top or bottom.
                if (this._isSwapedAxes())
                {
                    var swappedX1 = _xor(horizontalReversed, this._isNegative(barPointView)) ? barPointView._getBarRectangle().right : barPointView._getBarRectangle().left;
                    var swappedY1 = verticalReversed ? barPointView._getBarRectangle().top : barPointView._getBarRectangle().bottom;
                    var swappedX2 = _xor(horizontalReversed, this._isNegative(nextBarPointView)) ? nextBarPointView._getBarRectangle().left : nextBarPointView._getBarRectangle().right;
                    var swappedY2 = verticalReversed ? nextBarPointView._getBarRectangle().bottom : nextBarPointView._getBarRectangle().top;
                    return new _LineGraphicsShape(swappedX1, swappedY1, swappedX2, swappedY2, style, null, null);
                }

                // Example with no reversed axis and value 10 over previous 5: _isNegative is true,
                // so the line starts at the left and top of this bar and ends at the right of the
                // next bar, at its bottom if that bar also has value not below previous.
                var x1 = horizontalReversed ? barPointView._getBarRectangle().right : barPointView._getBarRectangle().left;
                var y1 = _xor(verticalReversed, this._isNegative(barPointView)) ? barPointView._getBarRectangle().top : barPointView._getBarRectangle().bottom;
                var x2 = horizontalReversed ? nextBarPointView._getBarRectangle().left : nextBarPointView._getBarRectangle().right;
                var y2 = _xor(verticalReversed, this._isNegative(nextBarPointView)) ? nextBarPointView._getBarRectangle().bottom : nextBarPointView._getBarRectangle().top;
                return new _LineGraphicsShape(x1, y1, x2, y2, style, null, null);
            }

            return null;
        }

        /// <summary>
        /// Returns false only when the display value is below its previous value; a missing display
        /// value gives true, and a missing value or previous is read as 0. E.g. value 4 with
        /// previous 7 gives false, while 7 with previous 7 gives true.
        /// </summary>
        protected bool _isNegative(ICartesianPointView pointView)
        {
            var displayValue = pointView._getDisplayValue();

            if (displayValue != null)
            {
                var value = displayValue.value ?? 0;
                var previous = displayValue.previous ?? 0;

                if (value < previous)
                {
                    return false;
                }
            }

            return true;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Connector lines are drawn only outside the label pass, so the label pass draws
            // nothing here.
            if (context._renderLabel)
            {
                return;
            }

            lineShapes = new List<ILineGraphicsShape>();

            var style = this._buildConnectorLineStyle();

            // Walks every group view of the plot, not just this item's group, and every series in
            // each.
            this._getCartesianGroupView()._getCartesianPlotView()._traverseCartesianGroupView<ITraverseContext>((groupView, groupContext) =>
            {
                groupView._traverseCartesianSeriesView<ITraverseContext>((seriesView, seriesContext) =>
                {
                    var pointViews = seriesView._viewportPointViews();

                    // Pairs each viewport point with the next one; a series with fewer than two
                    // points adds no line.
                    for (var i = 0; i < pointViews.Count - 1; i++)
                    {
                        var pointView = pointViews[i];
                        var nextPointView = pointViews[i + 1];

                        // A hidden point on either side leaves a gap rather than a line joining
                        // across it.
                        if (pointView._isVisible() && nextPointView._isVisible())
                        {
                            var shape = this._buildGraphicsShape(pointView, nextPointView, style);

                            if (shape != null)
                            {
                                lineShapes.push(shape);
                            }
                        }
                    }
                }, null);
            }, null);

            // Skips creating an empty render group when no line was built.
            if (lineShapes.Count > 0)
            {
                render.drawGroup(null, this._getCartesianGroupView()._getCartesianPlotView()._getClippingRegion(), null, new CallbackGroupContentDraw(groupRender =>
                {
                    foreach (var shape in lineShapes)
                    {
                        shape._draw(groupRender);
                    }
                }));
            }
        }
    }
}
