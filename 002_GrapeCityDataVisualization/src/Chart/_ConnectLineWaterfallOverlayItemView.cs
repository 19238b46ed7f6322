/*
 * Draws waterfall connector lines. For each pair of adjacent visible bar points in every series of
 * every Cartesian group under the plot, the item view builds one line shape from edges of the two
 * bar rectangles, then draws all of them inside the plot's clipping region. The outer overlay view
 * adds one item view per overlay group view after the base build, and supplies a grey one-pixel
 * stroke as the default style. The line style is layered: an empty style first, then that default,
 * then the option's connectorLineStyle. Shapes are rebuilt on every non-label draw, and layout
 * does nothing.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ConnectLineWaterfallOverlayItemView<TOption, TDefinition, TOwnerView>
        : _BaseCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        , ICartesianOverlayItemView
        , IWaterfallConnectLineOverlayItemView
        where TOption : class, IWaterfallConnectLineOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IConnectLineWaterfallOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Shapes from the latest draw; _drawView replaces the list each time, so lines never pile
        /// up across redraws.
        /// </summary>
        private List<ILineGraphicsShape> graphicsShapes = new List<ILineGraphicsShape>();

        public _ConnectLineWaterfallOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView, overlayGroupView)
        { }

        /// <summary>
        /// Casts the generic owner to the connect-line overlay interface so that its default style
        /// can be read.
        /// </summary>
        public IConnectLineWaterfallOverlayView _ConnectLineWaterfallOverlayView()
        {
            return (IConnectLineWaterfallOverlayView)this._owner;
        }

        /// <summary>
        /// Nothing to lay out, because line coordinates are read from the bar rectangles at draw
        /// time.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
        }

        /// <summary>
        /// Later applications win, so connectorLineStyle settings override the owner's default
        /// stroke, which in turn fills the empty base style.
        /// </summary>
        private IStyle _createDefaultConnectorLineStyle()
        {
            var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            _StyleUtility._applyStyle(style, this._ConnectLineWaterfallOverlayView()._getDefaultStyle());
            _OptionUtility._applyLineStyleFromStyleOption(style, this._getOption().connectorLineStyle);
            return style;
        }

        /// <summary>
        /// Returns null unless both points are bar points, so non-bar series produce no connector.
        /// </summary>
        protected virtual ILineGraphicsShape _buildGraphicsShape(ICartesianPointView pointView, ICartesianPointView nextPointView, IStyle style)
        {
            if (pointView is IBarXyCartesianPointView
                && nextPointView is IBarXyCartesianPointView)
            {
                var start = pointView as IBarXyCartesianPointView;
                var end = nextPointView as IBarXyCartesianPointView;

                double x1;
                double y1;
                double x2;
                double y2;

                var groupView = this._getCartesianGroupView();
                var reverseHorizontalAxis = groupView._horizontalAxisView()._scaleModel._getReversed();
                var reverseVerticalAxis = groupView._verticalAxisView()._scaleModel._getReversed();

                // Vertical bars: each x edge is right or left depending on _xor of horizontal
                // reversal and that bar's own direction, while each y edge depends only on
                // vertical reversal paired with false. If every _xor yields false, the line runs
                // from the start bar's left-bottom corner to the end bar's right-top corner.
                if (this._isSwapedAxes() == false)
                {
                    x1 = this._xor(reverseHorizontalAxis, this._isNegative(start)) ? start._getBarRectangle().right : start._getBarRectangle().left;
                    y1 = this._xor(reverseVerticalAxis, false) ? start._getBarRectangle().top : start._getBarRectangle().bottom;
                    x2 = this._xor(reverseHorizontalAxis, this._isNegative(end)) ? end._getBarRectangle().left : end._getBarRectangle().right;
                    y2 = this._xor(reverseVerticalAxis, false) ? end._getBarRectangle().bottom : end._getBarRectangle().top;
                }
                else
                {
                    // Swapped axes (horizontal bars): the roles flip, so x edges follow only
                    // horizontal reversal and y edges combine vertical reversal with each bar's
                    // own direction.
                    x1 = reverseHorizontalAxis ? start._getBarRectangle().right : start._getBarRectangle().left;
                    y1 = this._xor(reverseVerticalAxis, this._isNegative(start)) ? start._getBarRectangle().top : start._getBarRectangle().bottom;
                    x2 = reverseHorizontalAxis ? end._getBarRectangle().left : end._getBarRectangle().right;
                    y2 = this._xor(reverseVerticalAxis, this._isNegative(end)) ? end._getBarRectangle().bottom : end._getBarRectangle().top;
                }

                return new _LineGraphicsShape(x1, y1, x2, y2, style, null, null);
            }

            return null;
        }

        /// <summary>
        /// True when the display value is below its previous value, with missing values treated as
        /// 0. For example, value 3 with previous 5 gives true, and value null with previous 2
        /// compares 0 &lt; 2, which is also true. A null display value counts as not negative.
        /// </summary>
        protected bool _isNegative(ICartesianPointView pointView)
        {
            var displayValue = pointView._getDisplayValue();
            if (displayValue != null)
            {
                double? value = displayValue.value;
                double? prevValue = displayValue.previous;

                if (!value.HasValue) value = 0;
                if (!prevValue.HasValue) prevValue = 0;

                if (value < prevValue)
                    return true;
            }
            return false;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Connector lines belong to the shape pass only, so the label pass draws nothing here.
            if (context._renderLabel)
            {
                return;
            }

            this.graphicsShapes = new List<ILineGraphicsShape>();

            var style = this._createDefaultConnectorLineStyle();

            this._getCartesianGroupView()._getCartesianPlotView()._traverseCartesianGroupView<ITraverseContext>((groupView, groupContext) =>
            {
                groupView._traverseCartesianSeriesView<ITraverseContext>((seriesView, seriesContext) =>
                {
                    var pointViews = seriesView._viewportPointViews();
                    // Stops at Count - 1 so that each point pairs with its successor, and a series
                    // with fewer than two viewport points adds no line. Pairs never cross from one
                    // series into another.
                    for (var i = 0; i < pointViews.Count - 1; i++)
                    {
                        var start = pointViews.get(i);
                        var end = pointViews.get(i + 1);
                        // A hidden point breaks the chain, so neither the line into it nor the
                        // line out of it is built.
                        if (start._isVisible() && end._isVisible())
                        {
                            var graphicsShape = this._buildGraphicsShape(start, end, style);
                            if (graphicsShape != null)
                            {
                                this.graphicsShapes.push(graphicsShape);
                            }
                        }
                    }
                }, null);
            }, null);

            // Skips creating a render group when there is nothing to draw.
            if (this.graphicsShapes.Count <= 0)
            {
                return;
            }

            // Clipping to the plot's region keeps the lines within the plot area.
            render.drawGroup(null, this._getCartesianGroupView()._getCartesianPlotView()._getClippingRegion(), null, groupRender =>
            {
                foreach (var graphicsShape in this.graphicsShapes)
                {
                    graphicsShape._draw(groupRender);
                }
            });
        }
    }

    public class _ConnectLineWaterfallOverlayView<TOwnerView, TOption, TDefinition>
        : _BaseCartesianOverlayView<TOwnerView, TOption, TDefinition>
        , ICartesianOverlayView
        , IConnectLineWaterfallOverlayView
        where TOwnerView : class, IBarCartesianPlotView
        where TOption : class, IWaterfallConnectLineOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _ConnectLineWaterfallOverlayView(TOwnerView ownerView, TDefinition definition)
            : base(ownerView, definition)
        { }

        /// <summary>
        /// Virtual so derived overlays can supply their own item view. The owner type argument is
        /// this class itself, which meets the item view's constraints.
        /// </summary>
        protected virtual void _createOverlayItemView(ICartesianOverlayGroupView overlayGroupView)
        {
            var overlayItem = new _ConnectLineWaterfallOverlayItemView<TOption, TDefinition, _ConnectLineWaterfallOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);
            this._itemViews().push(overlayItem);
        }

        protected override IStyle _createDefaultStyle()
        {
            // Grey #AAAAAA stroke of width 1, applied beneath the option's connectorLineStyle.
            return _StyleUtility._buildStrokeStyle(null, "#AAAAAA", 1, null, null);
        }

        /// <summary>
        /// The base build runs first, and then one connect-line item view is appended per group
        /// view.
        /// </summary>
        public override void _buildOverlayItemViews()
        {
            base._buildOverlayItemViews();
            foreach (var barOverlayGroup in this._getGroupViews())
            {
                this._createOverlayItemView(barOverlayGroup);
            }
        }

        /// <summary>
        /// Has no data of its own to use, since lines are derived from point views at draw time.
        /// </summary>
        public override void useData()
        {
        }
    }
}
