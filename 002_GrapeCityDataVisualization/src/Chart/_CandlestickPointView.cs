/*
 * Lays out, draws, animates and hit-tests one candlestick of a stock series, made of an upper
 * wick, a lower wick and a body rectangle. _layoutContent converts the point's high, low, open and
 * close through the axis scale models into pixel points and stores them in the wick and body
 * fields. _refresh then derives four stacked hit bands and a tracker rectangle from those fields.
 * Drawing, hit testing, trackers, adorners and the outline all read this shared state. The
 * animation methods overwrite the wick and body fields but do not rebuild the hit bands; _tracker
 * calls _refresh itself before reading them.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System;
    using System.Linq;
    using GrapeCity.DataVisualization.TypeScript;

    public class _CandlestickPointView<TOwnerView> : _BaseStockPointView<TOwnerView>, ICandlestickPointView, ICandlestickGraphicsShape
    where TOwnerView: class, ICartesianSeriesView, IWithDefinition<ICartesianPlotDefinition>
    {
        public _CandlestickPointView(TOwnerView ownerView, IStockValuePointData data, int index)
            : base(ownerView, data, index)
        {
            // Starts with an empty band list so _contains and _hitTest find nothing, rather than
            // failing, before the first layout.
            this._hitRectangles = new System.Collections.Generic.List<IRectangle>();
        }
        /// <summary>
        /// Either exactly four bands ordered top to bottom (high area, upper body half, lower body
        /// half, low area) or empty; the tracker code indexes 0 to 3 directly and relies on that.
        /// </summary>
        private List<IRectangle> _hitRectangles;
        /// <summary>
        /// Spans the body's left and width from the top of band 0 to the bottom of band 3; the
        /// CrossX tracker line passes through its center.
        /// </summary>
        private IRectangle _trackerRectangle;
        /// <summary>
        /// Upper wick runs from _topStart (the high) to _topEnd (the body edge nearest it); both
        /// stay null until layout finds a usable value.
        /// </summary>
        private IPoint _topStart;
        /// <summary>
        /// Distance the outer hit bands reach beyond the wick ends, and half the band width when
        /// the body is empty.
        /// </summary>
        private readonly double _hitPadding = 29;
        private IPoint _topEnd;
        /// <summary>
        /// Lower wick runs from _bottomStart (the low) to _bottomEnd (the body edge nearest it).
        /// </summary>
        private IPoint _bottomStart;
        private IPoint _bottomEnd;
        /// <summary>
        /// Body in pixels. It has zero height when only one of open or close is known, and is null
        /// when neither is known.
        /// </summary>
        private IRectangle _middleRect;

        public IGraphicsShape1 _getGraphicsShape()
        {
            // The view is its own graphics shape, so _draw and queryInterface callers reach the
            // same _drawShape.
            return this;
        }

        public IReadOnlyPoint _getTopStart()
        {
            return this._topStart;
        }

        public IReadOnlyPoint _getTopEnd()
        {
            return this._topEnd;
        }

        public IReadOnlyPoint _getBottomStart()
        {
            return this._bottomStart;
        }

        public IReadOnlyPoint _getBottomEnd()
        {
            return this._bottomEnd;
        }

        public IReadOnlyRectangle _getMiddleRect()
        {
            return this._middleRect;
        }

        public IStyle _getStyle(IRenderContext context)
        {
            // The computed style is built first and the point's external style is applied over it,
            // so per-point settings win.
            IStyle style = this._calculateStyle(context);
            this._applyDataPointExternalStyle(style);
            return style;
        }

        public IRegion _getClippingRegion()
        {
            return this._getClipping();
        }

        public void _drawShape(IRender render, IRenderContext context)
        {
            // Style changes are scoped by the transform begin/restore pair and cleared before
            // restoring, so they do not leak into the next shape.
            render.beginTransform();
            _StyleUtility._applyStyle(render, this._getStyle(context));

            if (this._topStart != null)
            {
                if (this._topEnd != null)
                {
                    if (!this._topStart.equalsWith(this._topEnd))
                    {
                        render.drawLine(this._topStart.x, this._topStart.y, this._topEnd.x, this._topEnd.y);
                    }
                    else
                    {
                        // A zero-length wick is drawn one pixel long so it stays visible. It is
                        // skipped when it sits exactly on the body's top edge, since the body
                        // already covers that pixel.
                        if (this._middleRect == null || this._topStart.y != this._middleRect.top)
                        {
                            render.drawLine(this._topStart.x, this._topStart.y, this._topEnd.x, this._topEnd.y + 1);
                        }
                    }
                }
            }

            if (this._bottomStart != null)
            {
                if (this._bottomEnd != null)
                {
                    if (!this._bottomStart.equalsWith(this._bottomEnd))
                    {
                        render.drawLine(this._bottomStart.x, this._bottomStart.y, this._bottomEnd.x, this._bottomEnd.y);
                    }
                    else
                    {
                        // Same rule for the lower wick, compared against the body's bottom edge.
                        if (this._middleRect == null || this._bottomStart.y != this._middleRect.bottom)
                        {
                            render.drawLine(this._bottomStart.x, this._bottomStart.y, this._bottomEnd.x, this._bottomEnd.y + 1);
                        }
                    }
                }
            }

            if (this._middleRect != null)
            {
                var middleRect = this._middleRect;
                // A zero-height body (open equals close, or only one of them is known) is drawn as
                // a horizontal line at its top edge instead of an empty rectangle.
                if (middleRect.height != 0)
                {
                    render.drawRect(middleRect.left, middleRect.top, middleRect.width, middleRect.height);
                }
                else
                {
                    render.drawLine(middleRect.left, middleRect.top, middleRect.left + middleRect.width, middleRect.top);
                }
            }

            _StyleUtility._clearStyle(render);

            render.restoreTransform();
        }

        public IAnimationViewCache _getCache()
        {
            return new _CandlestickPointAnimationViewCache(this);
        }

        public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale)
        {
            //柱子变化动画
            if (from != null && to != null)
            {
                // Each part is interpolated only if its points exist in both caches. A part
                // missing on either side keeps its current value, so a wick can jump while the
                // body animates.
                if (from is ICandlestickPointAnimationViewCache && to is ICandlestickPointAnimationViewCache)
                {
                    var fromViewCache = from as ICandlestickPointAnimationViewCache;
                    var toViewCache = to as ICandlestickPointAnimationViewCache;
                    if (fromViewCache._getTopLineStart() != null)
                    {
                        if (fromViewCache._getTopLineEnd() != null)
                        {
                            if (toViewCache._getTopLineStart() != null)
                            {
                                if (toViewCache._getTopLineEnd() != null)
                                {
                                    this._topStart = InterpolationHelper.InterpolatePoint(fromViewCache._getTopLineStart(), toViewCache._getTopLineStart(), scale);
                                    this._topEnd = InterpolationHelper.InterpolatePoint(fromViewCache._getTopLineEnd(), toViewCache._getTopLineEnd(), scale);
                                }
                            }
                        }
                    }

                    if (fromViewCache._getBottomLineStart() != null)
                    {
                        if (fromViewCache._getBottomLineEnd() != null)
                        {
                            if (toViewCache._getBottomLineStart() != null)
                            {
                                if (toViewCache._getBottomLineEnd() != null)
                                {
                                    this._bottomStart = InterpolationHelper.InterpolatePoint(fromViewCache._getBottomLineStart(), toViewCache._getBottomLineStart(), scale);
                                    this._bottomEnd = InterpolationHelper.InterpolatePoint(fromViewCache._getBottomLineEnd(), toViewCache._getBottomLineEnd(), scale);
                                }
                            }
                        }
                    }

                    if (fromViewCache._getRectangle() != null)
                    {
                        if (toViewCache._getRectangle() != null)
                        {
                            this._middleRect = InterpolationHelper.InterpolateRectangle(fromViewCache._getRectangle(), toViewCache._getRectangle(), scale);
                        }
                    }

                    this._afterShapeChanged();
                }
            }

            // With no previous state the body grows out of its own center. Example: left 10, width
            // 20, scale 0.5 gives left 10 + 0.5*20/2 = 15 and width 10. The wicks are not touched
            // on this path.
            if (from == null && to != null)
            {
                if (to is ICandlestickPointAnimationViewCache)
                {
                    var rect = (to as ICandlestickPointAnimationViewCache)._getRectangle();
                    // A target without a body leaves the view unchanged and skips
                    // _afterShapeChanged.
                    if (rect == null)
                    {
                        return;
                    }
                    this._middleRect = DrawingFactory.buildRectangle(
                        rect.left + (1 - scale) * rect.width / 2,
                        rect.top + (1 - scale) * rect.height / 2,
                        rect.width * scale,
                        rect.height * scale
                    );
                    this._afterShapeChanged();
                }
            }
        }

        public void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage)
        {
            // Keeps left and width and scales the height about the vertical center. Example: top
            // 100, height 40, percentage 1.5 gives top 100 - 0.5*40/2 = 90 and height 60, and the
            // center stays at 120.
            if (origin is ICandlestickPointAnimationViewCache)
            {
                var rect = (origin as ICandlestickPointAnimationViewCache)._getRectangle();
                if (rect == null)
                {
                    return;
                }
                this._middleRect = DrawingFactory.buildRectangle(
                    rect.left,
                    rect.top - (percentage - 1) * rect.height / 2,
                    rect.width,
                    rect.height * percentage
                );
                this._afterShapeChanged();
            }
        }

        public void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel)
        {
            // Grows the body height by pixel, shifting the top up by half of it so the center is
            // fixed. Example: top 100, height 40, pixel 10 gives top 95 and height 50.
            if (origin is ICandlestickPointAnimationViewCache)
            {
                var rect = (origin as ICandlestickPointAnimationViewCache)._getRectangle();
                if (rect == null)
                {
                    return;
                }
                this._middleRect = DrawingFactory.buildRectangle(rect.left, rect.top - pixel / 2, rect.width, rect.height + pixel);
                this._afterShapeChanged();
            }
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // Base layout runs first; the plot and group views queried below are assumed to be
            // available once it has run.
            base._layoutContent(render, context);

            var plotView = this._getPlotView() as IStockPlotView;
            // A missing minimum spacing between categories falls back to 1 data unit.
            double minDistance = plotView._minDistanceInDimensionValues() ?? 1;
            var xScaleValue = this._getCartesianGroupView()._getXScaleValue(this);
            if (xScaleValue == null)
            {
                // Without an x position the method returns before _refresh, leaving the earlier
                // wick, body and hit bands in place.
                return;
            }

            // The body width is a fraction of the minimum spacing, centered on the point's x
            // value. Example: x 10, spacing 1, width percentage 0.6 gives left 9.7 and right 10.3,
            // in data units.
            double left = (double)xScaleValue - 0.5 * minDistance * plotView._getStockShapeWidthPercentage();
            double right = left + minDistance * plotView._getStockShapeWidthPercentage();

            var xAxisView = plotView._xAxisView();
            var yAxisView = plotView._yAxisView();
            // Despite their names, y1 and y2 are the pixel positions of left and right on the x
            // axis.
            var y1 = xAxisView._scaleModel._value(left);
            var y2 = xAxisView._scaleModel._value(right);

            if (y1 == null || y2 == null || TypeScript.Functions.isNaN(y1) || TypeScript.Functions.isNaN(y2))
            {
                return;
            }

            left = (double)y1;
            right = (double)y2;

            // Each price goes through the y axis scale; a null result becomes NaN so the checks
            // below can treat every missing value the same way.
            var high = yAxisView._scaleModel._value(this._data._getHigh());
            var low = yAxisView._scaleModel._value(this._data._getLow());
            var open = yAxisView._scaleModel._value(this._data._getOpen());
            var close = yAxisView._scaleModel._value(this._data._getClose());
            var x = (left + right) / 2;
            var highValue = high != null ? (double)high : double.NaN;
            var lowValue = low != null ? (double)low : double.NaN;
            var openValue = open != null ? (double)open : double.NaN;
            var closeValue = close != null ? (double)close : double.NaN;
            var minX = left < right ? left : right;
            var list = new List<double> { openValue, closeValue }.filter(a => !TypeScript.Functions.isNaN(a));
            // left1 is the smaller pixel of open and close and becomes the body's top; right1 is
            // the larger and becomes its bottom.
            var left1 = list.Count > 0 ? TypeScript.Math.min(list.toArray()) : double.NaN;
            var right1 = list.Count > 0 ? TypeScript.Math.max(list.toArray()) : double.NaN;
            // With neither open nor close, the body position falls back to the midpoint of high
            // and low, or to whichever of them exists. If all four are missing, both stay NaN and
            // no wick is built.
            if (TypeScript.Functions.isNaN(left1) && TypeScript.Functions.isNaN(right1))
            {
                if (!TypeScript.Functions.isNaN(highValue) && !TypeScript.Functions.isNaN(lowValue))
                {
                    left1 = right1 = (highValue + lowValue) / 2;
                }
                else if (!TypeScript.Functions.isNaN(highValue))
                {
                    left1 = right1 = highValue;
                }
                else if (!TypeScript.Functions.isNaN(lowValue))
                {
                    left1 = right1 = lowValue;
                }
            }
            // The upper wick ends at the body top. Without a high it collapses to a single point
            // there, which _drawShape then handles as a zero-length wick.
            if (!TypeScript.Functions.isNaN(x) && !TypeScript.Functions.isNaN(left1))
            {
                if (!TypeScript.Functions.isNaN(highValue))
                {
                    this._topStart = DrawingFactory.buildPoint(x, highValue);
                }
                else
                {
                    this._topStart = DrawingFactory.buildPoint(x, left1);
                }
                this._topEnd = DrawingFactory.buildPoint(x, left1);
            }
            // The lower wick mirrors this with the low and the body bottom.
            if (!TypeScript.Functions.isNaN(x) && !TypeScript.Functions.isNaN(right1))
            {
                if (!TypeScript.Functions.isNaN(lowValue))
                {
                    this._bottomStart = DrawingFactory.buildPoint(x, lowValue);
                }
                else
                {
                    this._bottomStart = DrawingFactory.buildPoint(x, right1);
                }
                this._bottomEnd = DrawingFactory.buildPoint(x, right1);
            }
            // With both open and close the body spans between them. With only one, it is a
            // zero-height rectangle at that price. With neither, _middleRect keeps its previous
            // value.
            if (!TypeScript.Functions.isNaN(x) && !TypeScript.Functions.isNaN(openValue) && !TypeScript.Functions.isNaN(closeValue) && !TypeScript.Functions.isNaN(right) && !TypeScript.Functions.isNaN(left))
            {
                this._middleRect = DrawingFactory.buildRectangle(minX, left1, TypeScript.Math.abs(right - left), TypeScript.Math.abs(closeValue - openValue));
            }
            else if (!TypeScript.Functions.isNaN(x) && !TypeScript.Functions.isNaN(openValue) && !TypeScript.Functions.isNaN(right) && !TypeScript.Functions.isNaN(left))
            {
                this._middleRect = DrawingFactory.buildRectangle(minX, openValue, TypeScript.Math.abs(right - left), 0);
            }
            else if (!TypeScript.Functions.isNaN(x) && !TypeScript.Functions.isNaN(closeValue) && !TypeScript.Functions.isNaN(right) && !TypeScript.Functions.isNaN(left))
            {
                this._middleRect = DrawingFactory.buildRectangle(minX, closeValue, TypeScript.Math.abs(right - left), 0);
            }

            // Notifies shape listeners, rebuilds the hit bands from the new geometry, then
            // registers this view in the plot's visual views.
            this._afterShapeChanged();
            this._refresh();
            plotView._visualViews.push(this);
        }

        public override void _draw(IRender render, IRenderContext context)
        {
            this._getGraphicsShape()._drawShape(render, context);
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only a query at this view's own z level can hit it.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            // The first band containing the point decides the hit, checked from top to bottom.
            for (int index = 0; index < this._hitRectangles.Count; index++)
            {
                var rect = this._hitRectangles[index];
                if (rect != null)
                {
                    if (rect.contains(point))
                    {
                        var open = this._data._getOpen();
                        var close = this._data._getClose();
                        // trend is true when open exceeds close, with null counted as 0. It
                        // decides which body half is labeled open and which close. Example: open
                        // 12, close 10 labels band 1 openPrice and band 2 closePrice.
                        var trend = _Utility._toNonNullNumber(open, 0) > _Utility._toNonNullNumber(close, 0);
                        string name = null;

                        switch (index)
                        {
                            case 0:
                                name = "high";
                                break;
                            case 1:
                                {
                                    name = trend ? "openPrice" : "closePrice";
                                    break;
                                }
                            case 2:
                                {
                                    name = trend ? "closePrice" : "openPrice";
                                    break;
                                }
                            case 3:
                                name = "low";
                                break;
                        }

                        var hitTestResult = this._createPointHitTestResult(point, name);

                        // A result rejected by the prediction ends the search with null; later
                        // bands and the base test are not tried.
                        if (prediction != null && !prediction.predicate(hitTestResult))
                        {
                            return null;
                        }

                        return hitTestResult;
                    }
                }
            }

            // Falls back to the base hit test when no band contains the point, including when the
            // band list is empty.
            return base._hitTest(point, currentZLevel, prediction);
        }

        public override List<ITracker> _tracker()
        {
            List<GrapeCity.DataVisualization.Options.ITrackerOption> trackersBySeries = null;
            var trackers = new System.Collections.Generic.List<ITracker>();

            trackersBySeries = this._getPlotDefinition()._plotConfigOption.trackers;
            // Rebuilds the hit bands from the current, possibly animated, geometry before the
            // tracker builders index into them.
            this._refresh();

            // The empty-band check guarantees the four indexed bands exist in
            // verticalTrackShapeLine.
            if (trackersBySeries == null || trackersBySeries.Count == 0 || this._hitRectangles.Count == 0)
            {
                return trackers;
            }

            // Null options and options that yield no trackers add nothing; trackers from all
            // options are concatenated in order.
            trackersBySeries.forEach(item =>
            {
                if (item != null)
                {
                    var tracks = this.tracksBaseOnTrackerOption(item);
                    if (tracks != null && tracks.Count > 0)
                    {
                        tracks.forEach(a => trackers.push(a));
                    }
                }
            });

            return trackers;
        }

        private List<ITracker> tracksBaseOnTrackerOption(GrapeCity.DataVisualization.Options.ITrackerOption a)
        {
            // Trackers are built only when the x axis is a line axis. Any other axis, or a tracker
            // type other than CrossY or CrossX, yields null, which _tracker skips.
            if ((this._getPlotView() as ICartesianPlotView)._xAxisView() is ILineAxisView)
            {
                if (a.type == GrapeCity.DataVisualization.Options.TrackerType.CrossY)
                {
                    return this.verticalTrackShapeLine(a);
                }
                else if (a.type == GrapeCity.DataVisualization.Options.TrackerType.CrossX)
                {
                    return this.horizontalTrackShapeLine(a);
                }
            }

            return null;
        }

        private List<ITracker> verticalTrackShapeLine(GrapeCity.DataVisualization.Options.ITrackerOption a)
        {
            _CartesianTrackLine trackerLine;
            _CartesianTrackLine trackLineInHighRect;
            _CartesianTrackLine trackLineInMiddle;
            _CartesianTrackLine trackLineInLow;

            // With swapped axes, band edges are read from right and left instead of top and
            // bottom.
            if (this._getSwapAxes())
            {
                trackerLine = this.buildVerticalTrackerLine(this._hitRectangles[0], a, this._hitRectangles[0].right + this._hitPadding);
                trackLineInHighRect = this.buildVerticalTrackerLine(this._hitRectangles[3], a, this._hitRectangles[3].left - this._hitPadding);
                trackLineInMiddle = this.buildVerticalTrackerLine(this._hitRectangles[1], a, this._hitRectangles[1].right);
                trackLineInLow = this.buildVerticalTrackerLine(this._hitRectangles[2], a, this._hitRectangles[2].left);
            }
            else
            {
                // Not swapped: band 0's top plus padding is the topmost wick or body y, band 3's
                // bottom minus padding is the lowest, and bands 1 and 2 give the body's top and
                // bottom. Example: bands built from y 100 to 200 with body 120 to 160 give lines
                // at 100, 200, 120 and 160.
                trackerLine = this.buildVerticalTrackerLine(this._hitRectangles[0], a, this._hitRectangles[0].top + this._hitPadding);
                trackLineInHighRect = this.buildVerticalTrackerLine(this._hitRectangles[3], a, this._hitRectangles[3].bottom - this._hitPadding);
                trackLineInMiddle = this.buildVerticalTrackerLine(this._hitRectangles[1], a, this._hitRectangles[1].top);
                trackLineInLow = this.buildVerticalTrackerLine(this._hitRectangles[2], a, this._hitRectangles[2].bottom);
            }

            List<ITracker> result = new List<ITracker> { trackerLine, trackLineInHighRect, trackLineInMiddle, trackLineInLow };

            // Null entries are dropped, though buildVerticalTrackerLine always constructs a line.
            return result.filter(item => item != null);
        }

        private List<ITracker> horizontalTrackShapeLine(GrapeCity.DataVisualization.Options.ITrackerOption a)
        {
            ILineAxisView axis = (this._getPlotView() as ICartesianPlotView)._xAxisView() as ILineAxisView;
            var p1 = DrawingFactory.buildPoint(0, 0);
            var p2 = DrawingFactory.buildPoint(0, 0);
            // Uses the tracker rectangle last computed by _refresh; the zero points above are
            // always replaced in both branches.
            var rect = this._trackerRectangle;
            List<ITracker> t = new List<ITracker>();

            if (!this._getSwapAxes())
            {
                // Not swapped: a vertical line through the candle's horizontal center spanning the
                // full plot height. Swapped: a horizontal line through its vertical center
                // spanning the full plot width.
                var x = rect.left + rect.width / 2;
                p1 = DrawingFactory.buildPoint(x, axis._plotRect().top);
                p2 = DrawingFactory.buildPoint(x, axis._plotRect().bottom);
            }
            else
            {
                var y = rect.top + rect.height / 2;
                p1 = DrawingFactory.buildPoint(axis._plotRect().left, y);
                p2 = DrawingFactory.buildPoint(axis._plotRect().right, y);
            }

            t.push(new _CartesianTrackLine(a, p1, p2, rect));
            return t;
        }

        /// <summary>
        /// c is the fixed coordinate of the line. Not swapped, it is a y and the line crosses the
        /// plot from left to right. Swapped, it is an x and the line runs from top to bottom. The
        /// band a is attached to the resulting tracker line.
        /// </summary>
        private _CartesianTrackLine buildVerticalTrackerLine(IRectangle a, GrapeCity.DataVisualization.Options.ITrackerOption b, double c)
        {
            ILineAxisView axis = (this._getPlotView() as ICartesianPlotView)._xAxisView() as ILineAxisView;

            var point1 = DrawingFactory.buildPoint(0, 0);
            var point2 = DrawingFactory.buildPoint(0, 0);

            if (this._getSwapAxes())
            {
                point1 = DrawingFactory.buildPoint(c, axis._plotRect().top);
                point2 = DrawingFactory.buildPoint(c, axis._plotRect().bottom);
            }
            else
            {
                point1 = DrawingFactory.buildPoint(axis._plotRect().left, c);
                point2 = DrawingFactory.buildPoint(axis._plotRect().right, c);
            }

            return new _CartesianTrackLine(b, point1, point2, a);
        }

        protected override List<IPoint> _createAdornerLocations()
        {
            // Locations are added in this order: selection edge, trend edge, high point, low
            // point. A null additionalKind includes all of them; a named kind includes only its
            // own group.
            IReadOnlyRectangle rect = this._getMiddleRect();
            List<IPoint> result = new List<IPoint>();
            if (rect != null)
            {
                var openPrice = _Utility._toNonNullNumber(this.open, 0);
                var closePrice = _Utility._toNonNullNumber(this.close, 0);
                // For selection, a falling candle (open above close, null as 0) marks the body's
                // top corners and any other candle marks its bottom corners. The trend group below
                // marks the opposite edge.
                if (this.additionalKind == null || this.additionalKind == "AdornerSelecting")
                {
                    if (openPrice > closePrice)
                    {
                        result.push(DrawingFactory.buildPoint(rect.left, rect.top));
                        result.push(DrawingFactory.buildPoint(rect.right, rect.top));
                    }
                    else
                    {
                        result.push(DrawingFactory.buildPoint(rect.right, rect.bottom));
                        result.push(DrawingFactory.buildPoint(rect.left, rect.bottom));
                    }
                }
                if (this.additionalKind == null || this.additionalKind == "AdornerTrendSelecting")
                {
                    if (openPrice > closePrice)
                    {
                        result.push(DrawingFactory.buildPoint(rect.right, rect.bottom));
                        result.push(DrawingFactory.buildPoint(rect.left, rect.bottom));
                    }
                    else
                    {
                        result.push(DrawingFactory.buildPoint(rect.left, rect.top));
                        result.push(DrawingFactory.buildPoint(rect.right, rect.top));
                    }
                }
            }
            // The high adorner sits at the upper wick's start and needs both wick ends to exist.
            var topStart = this._getTopStart();
            var topEnd = this._getTopEnd();
            if (topStart != null && topEnd != null)
            {
                if (this.additionalKind == null || this.additionalKind == "AdornerHighSelecting")
                {
                    result.push(DrawingFactory.buildPoint(topStart.x, topStart.y));
                }
            }
            var bottomStart = this._getBottomStart();
            var bottomEnd = this._getBottomEnd();
            // The low adorner sits at the lower wick's start, under the same conditions.
            if (bottomStart != null && bottomEnd != null && (this.additionalKind == null || this.additionalKind == "AdornerLowSelecting"))
            {
                result.push(DrawingFactory.buildPoint(bottomStart.x, bottomStart.y));
            }
            return result;
        }

        public override IDataLabelView _createDataLabelView(GrapeCity.DataVisualization.Options.IPlotConfigTextOption option)
        {
            var content = this._dataLabel();
            // No label view is created when the point has no label content.
            if (content != null)
            {
                return new _CandlestickPointDataLabelView<_CandlestickPointView<TOwnerView>, GrapeCity.DataVisualization.Options.IPlotConfigTextOption>(this, content, option);
            }
            return null;
        }

        public void _refresh()
        {
            // A null body is replaced by an empty rectangle so the reads below need no null
            // checks.
            IReadOnlyRectangle rect = this._getMiddleRect() != null ? this._getMiddleRect() : _DrawingUtility._buildEmptyRectangle();
            var isEmpty = false;
            var top = rect.top;
            var bottom = rect.bottom;
            var middleTop = top;
            var middleCenter = rect.top + rect.height / 2;
            var middleBottom = rect.bottom;
            // The two lists share the wick y values. Later the first also receives the body top
            // and the second the body bottom; the minimum is taken from the first and the maximum
            // from the second.
            var yValueCollection = new List<double>();
            var yScaledValueCollection = new List<double>();

            if (this._getTopStart() != null && this._getTopEnd() != null)
            {
                yValueCollection.push(this._getTopStart().y, this._getTopEnd().y);
                yScaledValueCollection.push(this._getTopStart().y, this._getTopEnd().y);
            }

            if (this._getBottomStart() != null && this._getBottomEnd() != null)
            {
                yValueCollection.push(this._getBottomStart().y, this._getBottomEnd().y);
                yScaledValueCollection.push(this._getBottomStart().y, this._getBottomEnd().y);
            }
            // A body whose top, left, width and height are all zero counts as empty.
            if (rect.height == 0 && rect.width == 0 && rect.top == 0 && rect.left == 0)
            {
                isEmpty = true;
                if (this._getTopStart() != null && this._getTopEnd() != null && this._getBottomStart() != null && this._getBottomEnd() != null)
                {
                    // For an empty body, the bands are 2*_hitPadding wide and centered on the
                    // upper wick's x. The three body boundaries collapse to the midpoint of the
                    // wick extent, so bands 1 and 2 get zero height.
                    var sRect = DrawingFactory.buildRectangle(this._getTopStart().x - this._hitPadding, 0, 2 * this._hitPadding, 0);
                    this._hitRectangles = new List<IRectangle>
                    {
                        sRect.clone(),
                        sRect.clone(),
                        sRect.clone(),
                        sRect.clone()
                    };

                    // Example: wick y values 100 to 200 give center 100 + 100/2 = 150, so band 0
                    // spans 71 to 150 and band 3 spans 150 to 229.
                    var center = TypeScript.Math.min(yValueCollection.toArray()) + TypeScript.Math.abs(TypeScript.Math.max(yScaledValueCollection.toArray()) - TypeScript.Math.min(yValueCollection.toArray())) / 2;
                    middleBottom = center;
                    middleCenter = center;
                    middleTop = center;
                }
                else
                {
                    // An empty body without all four wick points clears the bands and returns
                    // early; _trackerRectangle keeps its previous value.
                    this._hitRectangles = new List<IRectangle>();
                    return;
                }
            }
            else
            {
                this._hitRectangles = new List<IRectangle>();

                for (int i = 0; i < 4; i++)
                {
                    // Each band starts as a copy of the body, taking its left and width; only top
                    // and height are changed below.
                    this._hitRectangles.push(_DrawingUtility._buildRectangleFromReadOnlyRectangle(rect));
                }
            }

            if (!isEmpty)
            {
                yValueCollection.push(rect.top);
                yScaledValueCollection.push(rect.bottom);
            }
            // Example for a non-empty body: high y 100, body 120 to 160, low y 200. Band 0 spans
            // 71 to 120, band 1 120 to 140, band 2 140 to 160, band 3 160 to 229, and the tracker
            // rectangle has top 71 and height 158.
            top = TypeScript.Math.min(yValueCollection.toArray()) - this._hitPadding;
            this._hitRectangles[0].top = top;
            this._hitRectangles[0].height = middleTop - top;
            this._hitRectangles[1].top = middleTop;
            this._hitRectangles[1].height = middleCenter - middleTop;
            this._hitRectangles[2].top = middleCenter;
            this._hitRectangles[2].height = middleBottom - middleCenter;
            this._hitRectangles[3].top = middleBottom;
            bottom = TypeScript.Math.max(yScaledValueCollection.toArray()) + this._hitPadding;
            this._hitRectangles[3].height = bottom - middleBottom;
            var height = bottom - top;
            this._trackerRectangle = DrawingFactory.buildRectangle(rect.left, top, rect.width, height);
        }

        public override IShape _shape()
        {
            var middleRect = this._getMiddleRect();
            // With no body the shape is a 1-wide rectangle centered between the two wick starts,
            // so both _topStart and _bottomStart must be set on this path.
            if (middleRect == null)
            {
                return new _RectangleShape((this._topStart.x + this._bottomStart.x) / 2, (this._topStart.y + this._bottomStart.y) / 2, 1, this._topStart.y - this._bottomStart.y, 0);
            }
            // Otherwise the shape takes the body's width and height, centered on the body's
            // center.
            return new _RectangleShape(middleRect.left + middleRect.width / 2, middleRect.top + middleRect.height / 2, middleRect.width, middleRect.height, 0);
        }

        public override IRectangle _getOutlineRectangle()
        {
            var xValues = new List<double>();
            var yValues = new List<double>();

            IReadOnlyRectangle middleRect = this._getMiddleRect();

            // The outline is the bounding box of whichever of body, upper wick and lower wick
            // exist. With none of them it is an empty rectangle.
            if (middleRect != null)
            {
                xValues.push(middleRect.left, middleRect.right);
                yValues.push(middleRect.top, middleRect.bottom);
            }

            var topStart = this._getTopStart();
            var topEnd = this._getTopEnd();

            if (topStart != null && topEnd != null)
            {
                xValues.push(topStart.x, topEnd.x);
                yValues.push(topStart.y, topEnd.y);
            }

            var bottomStart = this._getBottomStart();
            var bottomEnd = this._getBottomEnd();

            if (bottomStart != null && bottomEnd != null)
            {
                xValues.push(bottomStart.x, bottomEnd.x);
                yValues.push(bottomStart.y, bottomEnd.y);
            }

            if (xValues.Count <= 0 || yValues.Count <= 0)
            {
                return _DrawingUtility._buildEmptyRectangle();
            }

            var minX = TypeScript.Math.min(xValues.toArray());
            var minY = TypeScript.Math.min(yValues.toArray());
            var maxX = TypeScript.Math.max(xValues.toArray());
            var maxY = TypeScript.Math.max(yValues.toArray());

            return DrawingFactory.buildRectangle(minX, minY, maxX - minX, maxY - minY);
        }

        public override IQueryInterface queryInterface(string name)
        {
            // This name returns the base's drawable pipeline; every other name goes to the base
            // lookup.
            if (name == "candlestickGraphicsShape")
            {
                return this._drawablePipeline;
            }
            else
            {
                return base.queryInterface(name);
            }
        }

        public override bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            // Uses only the hit bands, so the result reflects the last _refresh, not later
            // animation steps. An empty band list always gives false.
            using (List<IRectangle>.Enumerator enumerator = this._hitRectangles.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.contains(point))
                        return true;
                }
            }

            return false;
        }
    }
}
