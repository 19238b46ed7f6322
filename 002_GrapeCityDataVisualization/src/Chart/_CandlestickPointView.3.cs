/*
 * Lays out, draws, animates and hit-tests one candlestick in a stock chart. _layoutContent maps
 * the point's open, close, high and low values through the plot's axis scales into an upper wick,
 * a lower wick and a body rectangle, all held in fields. It then calls _refresh, which cuts the
 * candle's vertical span into four padded hit bands stored in _rects. _drawShape paints from the
 * wick and body fields, and the animation methods overwrite those fields from cached snapshots.
 * _hitTest, _contains and the tracker builders read the bands, which reflect the geometry as of
 * the last _refresh; _layoutContent and _tracker are the callers of _refresh.
 */
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The view is its own graphics shape, so _getGraphicsShape returns this and _draw goes through
    /// _drawShape. The owner must be a cartesian series view whose definition is a cartesian plot
    /// definition.
    /// </summary>
    public class _CandlestickPointView<TOwnerView> : _BaseStockPointView<TOwnerView>, ICandlestickPointView, IGraphicsShapeView, IUpdateAnimationGraphicsShapeView, IAnimationGraphicsShapeView, IScaleAnimationGraphicsShapeView, ICandlestickGraphicsShape, IGraphicsShape1, IWithStyle, IWithClipping where TOwnerView : class, ICartesianSeriesView, IWithDefinition<ICartesianPlotDefinition>
    {
        /// <summary>
        /// Hit-test bands, ordered top to bottom: upper shadow, upper half of the body, lower half
        /// of the body, lower shadow. _refresh rebuilds the list with either zero or four entries,
        /// and _hitTest and _buildCrossHairTracker depend on that order.
        /// </summary>
        private List<IRectangle> _rects;
        /// <summary>
        /// Union of the four bands including the padding, set by _refresh; _buildToolTipTracker
        /// centres its line on it.
        /// </summary>
        private IRectangle _offsetOutline;
        /// <summary>
        /// Upper wick, running from the high value down to the top of the body; null until layout
        /// or an update animation sets it.
        /// </summary>
        private IPoint _topStart;
        private IPoint _topEnd;
        /// <summary>
        /// Lower wick, running from the low value up to the bottom of the body.
        /// </summary>
        private IPoint _bottomStart;
        private IPoint _bottomEnd;
        /// <summary>
        /// Body between open and close; it has zero height when only one of them maps to a pixel
        /// value.
        /// </summary>
        private IRectangle _middleRect;
        /// <summary>
        /// Pixel padding added above the top band and below the bottom band; it is also half the
        /// width of the fallback hit rectangle built when there is no body.
        /// </summary>
        private readonly double _offset = 29;

        public _CandlestickPointView(TOwnerView ownerView, IStockValuePointData data, int index) : base(ownerView, data, index)
        {
            _rects = new List<IRectangle>();
        }

        public IGraphicsShape1 _getGraphicsShape()
        {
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
        
        /// <summary>
        /// The style is calculated first, so that _applyDataPointExternalStyle acts on the computed
        /// style and not on a fresh one.
        /// </summary>
        public IStyle _getStyle(IRenderContext context)
        {
            IStyle style = this._calculateStyle(context);
            this._applyDataPointExternalStyle(style);
            return style;
        }

        public new IRegion _getClippingRegion()
        {
            return this._getClipping();
        }

        /// <summary>
        /// Draws the two wicks and then the body between beginTransform and restoreTransform. The
        /// style is cleared before it is applied, so settings left by an earlier shape do not carry
        /// over.
        /// </summary>
        public void _drawShape(IRender render, IRenderContext context)
        {
            render.beginTransform();

            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, this._getStyle(context));

            if (this._topStart != null)
            {
                if (this._topEnd != null)
                {
                    // A wick whose start and end coincide has zero length, which happens when high
                    // equals the top of the body.
                    if (!this._topStart.equalsWith(this._topEnd))
                    {
                        render.drawLine(this._topStart.x, this._topStart.y, this._topEnd.x, this._topEnd.y, null, null);
                    }
                    else
                    {
                        // A degenerate wick is drawn as a one-pixel segment so that it stays
                        // visible. It is skipped when it sits on the body's top edge, because the
                        // body outline already covers that pixel.
                        if (this._middleRect == null || this._topStart.y != this._middleRect.top)
                        {
                            render.drawLine(this._topStart.x, this._topStart.y, this._topEnd.x, this._topEnd.y + 1, null, null);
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
                        render.drawLine(this._bottomStart.x, this._bottomStart.y, this._bottomEnd.x, this._bottomEnd.y, null, null);
                    }
                    else
                    {
                        // Mirrors the upper wick: a one-pixel stub is drawn unless the point lies
                        // on the body's bottom edge.
                        if (this._middleRect == null || this._bottomStart.y != this._middleRect.bottom)
                        {
                            render.drawLine(this._bottomStart.x, this._bottomStart.y, this._bottomEnd.x, this._bottomEnd.y + 1, null, null);
                        }
                    }
                }
            }

            if (this._middleRect != null)
            {
                var rect = this._middleRect;
                // A flat body (open equals close, or only one of them is known) cannot be drawn as
                // a rectangle, so it is drawn as a horizontal line of the same width.
                if (rect.height != 0)
                {
                    render.drawRect(rect.left, rect.top, rect.width, rect.height, null, null);
                }
                else
                {
                    render.drawLine(rect.left, rect.top, rect.left + rect.width, rect.top, null, null);
                }
            }

            render.restoreTransform();
        }

        /// <summary>
        /// Snapshots the current geometry into a cache; _runUpdateAnimation receives such caches as
        /// its from and to states.
        /// </summary>
        public IAnimationViewCache _getCache()
        {
            return new _CandlestickPointAnimationViewCache(this);
        }

        /// <summary>
        /// Moves the shape toward the target snapshot by scale, from 0 to 1. With no from state
        /// this is an entry animation: only the body is grown around its centre, and the wicks are
        /// left untouched. With both states, each part is interpolated only when both snapshots
        /// have it. Any other combination changes nothing.
        /// </summary>
        public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale)
        {
            if (from == null && to != null)
            {
                if (to is ICandlestickPointAnimationViewCache)
                {
                    var toRect = (to as ICandlestickPointAnimationViewCache)._getRectangle();

                    if (toRect == null)
                    {
                        return;
                    }

                    // The rectangle keeps its centre while it grows. Example: with width 20,
                    // height 40 and scale 0.5, the result is moved right by 5 and down by 10, and
                    // its size becomes 10 by 20.
                    this._middleRect = DrawingFactory.buildRectangle(
                        toRect.left + (1 - scale) * toRect.width / 2,
                        toRect.top + (1 - scale) * toRect.height / 2,
                    toRect.width * scale,
                     toRect.height * scale
                    );

                    this._afterShapeChanged();
                }
            }
            else if (from != null && to != null)
            {
                if (from is ICandlestickPointAnimationViewCache && to is ICandlestickPointAnimationViewCache)
                {
                    var fromC = from as ICandlestickPointAnimationViewCache;
                    var to1 = to as ICandlestickPointAnimationViewCache;

                    if (fromC._getTopLineStart() != null && fromC._getTopLineEnd() != null && to1._getTopLineStart() != null && to1._getTopLineEnd() != null)
                    {
                        this._topStart = InterpolationHelper.InterpolatePoint(fromC._getTopLineStart(), to1._getTopLineStart(), scale);
                        this._topEnd = InterpolationHelper.InterpolatePoint(fromC._getTopLineEnd(), to1._getTopLineEnd(), scale);
                    }

                    if (fromC._getBottomLineStart() != null && fromC._getBottomLineEnd() != null && to1._getBottomLineStart() != null && to1._getBottomLineEnd() != null)
                    {
                        this._bottomStart = InterpolationHelper.InterpolatePoint(fromC._getBottomLineStart(), to1._getBottomLineStart(), scale);
                        this._bottomEnd = InterpolationHelper.InterpolatePoint(fromC._getBottomLineEnd(), to1._getBottomLineEnd(), scale);
                    }

                    if (fromC._getRectangle() != null && to1._getRectangle() != null)
                    {
                        this._middleRect = InterpolationHelper.InterpolateRectangle(fromC._getRectangle(), to1._getRectangle(), scale);
                    }

                    this._afterShapeChanged();
                }
            }
        }

        /// <summary>
        /// Stretches the body vertically by a factor and keeps the vertical centre and the
        /// horizontal extent. Example: with height 40 and percentage 1.5, top moves up by 10 and
        /// the height becomes 60. A percentage below 1 shrinks the body.
        /// </summary>
        public void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage)
        {
            if (origin is ICandlestickPointAnimationViewCache)
            {
                var oriRect = (origin as ICandlestickPointAnimationViewCache)._getRectangle();

                if (oriRect == null)
                {
                    return;
                }

                this._middleRect = DrawingFactory.buildRectangle(
                    oriRect.left,
                    oriRect.top - (percentage - 1) * oriRect.height / 2,
                    oriRect.width,
                     oriRect.height * percentage
                    );

                this._afterShapeChanged();
            }
        }

        /// <summary>
        /// Like the percentage version, but adds a fixed number of pixels: half above and half
        /// below. Example: with pixel 10, top moves up by 5 and the height grows by 10.
        /// </summary>
        public void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel)
        {
            if (origin is ICandlestickPointAnimationViewCache)
            {
                var oriRect = (origin as ICandlestickPointAnimationViewCache)._getRectangle();

                if (oriRect == null)
                {
                    return;
                }

                this._middleRect = DrawingFactory.buildRectangle(
                    oriRect.left,
                    oriRect.top - pixel / 2,
                    oriRect.width,
                     oriRect.height + pixel
                    );

                this._afterShapeChanged();
            }
        }

        /// <summary>
        /// Converts the data values into pixel geometry. It returns early, leaving the fields as
        /// they were, when the category has no scale value or when either horizontal edge fails to
        /// map.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);

            var plotView = this._getPlotView() as IStockPlotView;
            var open = this._data._getOpen();
            var close = this._data._getClose();
            var low = this._data._getLow();
            var high = this._data._getHigh();
            // density is the smallest spacing between category values, or 1 when the plot has
            // none; the candle spans the width percentage of that spacing.
            var density = plotView._minDistanceInDimensionValues() != null ? (double)plotView._minDistanceInDimensionValues() : 1;
            var categoryAxis = this._getCartesianGroupView()._getXScaleValue(this);
            var xAxisView = plotView._xAxisView();
            var yAxisView = plotView._yAxisView();
            if (categoryAxis == null)
            {
                return;
            }

            // Example: with category 3, density 1 and width percentage 0.6, left is 2.7 and right
            // is 3.3 in data units, before both are mapped to pixels.
            double left = (double)categoryAxis - 0.5 * density * plotView._getStockShapeWidthPercentage();
            double right = left + density * plotView._getStockShapeWidthPercentage();

            var left_x = xAxisView._scaleModel._value(left);
            var right_x = xAxisView._scaleModel._value(right);

            if (left_x == null || right_x == null || Functions.isNaN(left_x) || Functions.isNaN(right_x))
            {
                return;
            }

            left = (double)left_x;
            right = (double)right_x;

            var centerX = (left + right) / 2;

            // A value that is null or does not map becomes NaN, so every later step only has to
            // test for NaN.
            var open_y = yAxisView._scaleModel._value(open) != null ? (double)yAxisView._scaleModel._value(open) : double.NaN;
            var close_y = yAxisView._scaleModel._value(close) != null ? (double)yAxisView._scaleModel._value(close) : double.NaN;
            var high_y = yAxisView._scaleModel._value(high) != null ? (double)yAxisView._scaleModel._value(high) : double.NaN;
            var low_y = yAxisView._scaleModel._value(low) != null ? (double)yAxisView._scaleModel._value(low) : double.NaN;

            // rectLeft takes the smaller pixel x, so the body stays valid when the axis runs from
            // right to left.
            var rectLeft = left < right ? left : right;

            // The top and bottom of the body are the smaller and larger pixel y of open and close,
            // with missing values dropped first; when both are missing, both become NaN.
            var list = new List<double>() { open_y, close_y };
            list = list.filter(a => !Functions.isNaN(a));
            var yTop = list.Count > 0 ? Math.min(list.toArray()) : double.NaN;
            var yBottom = list.Count > 0 ? Math.max(list.toArray()) : double.NaN;

            // Without open and close, a zero-height body position is taken from the midpoint of
            // high and low, or from whichever of them exists. When all four are missing, both stay
            // NaN and no wick is built.
            if (Functions.isNaN(yTop) && Functions.isNaN(yBottom))
            {
                if (!Functions.isNaN(high_y) && !Functions.isNaN(low_y))
                {
                    yTop = yBottom = (high_y + low_y) / 2;
                }
                else if (!Functions.isNaN(high_y))
                {
                    yTop = yBottom = high_y;
                }
                else if (!Functions.isNaN(low_y))
                {
                    yTop = yBottom = low_y;
                }
            }

            if (!Functions.isNaN(centerX) && !Functions.isNaN(yTop))
            {
                // When high is missing, the upper wick collapses to a single point at the top of
                // the body.
                if (!Functions.isNaN(high_y))
                {
                    this._topStart = DrawingFactory.buildPoint(centerX, high_y);
                }
                else
                {
                    this._topStart = DrawingFactory.buildPoint(centerX, yTop);
                }
                this._topEnd = DrawingFactory.buildPoint(centerX, yTop);
            }

            if (!Functions.isNaN(centerX) && !Functions.isNaN(yBottom))
            {
                if (!Functions.isNaN(low_y))
                {
                    this._bottomStart = DrawingFactory.buildPoint(centerX, low_y);
                }
                else
                {
                    this._bottomStart = DrawingFactory.buildPoint(centerX, yBottom);
                }

                this._bottomEnd = DrawingFactory.buildPoint(centerX, yBottom);
            }

            // The body is a full rectangle when both open and close exist. Otherwise it is a flat
            // rectangle at whichever of them exists, and when neither exists no body is set.
            if (!Functions.isNaN(centerX) && !Functions.isNaN(open_y) && !Functions.isNaN(close_y) && !Functions.isNaN(right) && !Functions.isNaN(left))
            {
                this._middleRect = DrawingFactory.buildRectangle(rectLeft, yTop, Math.abs(right - left), Math.abs(close_y - open_y));
            }
            else if (!Functions.isNaN(centerX) && !Functions.isNaN(open_y) && !Functions.isNaN(right) && !Functions.isNaN(left))
            {
                this._middleRect = DrawingFactory.buildRectangle(rectLeft, open_y, Math.abs(right - left), 0);
            }
            else if (!Functions.isNaN(centerX) && !Functions.isNaN(close_y) && !Functions.isNaN(right) && !Functions.isNaN(left))
            {
                this._middleRect = DrawingFactory.buildRectangle(rectLeft, close_y, Math.abs(right - left), 0);
            }

            // The new geometry is recorded, the hit bands are rebuilt from it, and the view is
            // registered with the plot's visual views.
            this._afterShapeChanged();
            this._refresh();

            plotView._visualViews.push(this);
        }

        public override void _draw(IRender render, IRenderContext context)
        {
            _getGraphicsShape()._drawShape(render, context);
        }

        /// <summary>
        /// Reports which part of the candle was hit. Bands are checked in order and the first one
        /// that contains the point decides the result. A point is increasing when open is not
        /// greater than close, with nulls treated as 0. For an increasing point, band 1 is reported
        /// as body and band 2 as topBorder; for a decreasing point the two are swapped.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            for (int i = 0; i < this._rects.Count; i++)
            {
                var rect = this._rects.@get(i);
                if (rect != null)
                {
                    if (rect.contains(point))
                    {
                        var open = this._data._getOpen();
                        var close = this._data._getClose();
                        var increasing = !(_Utility._toNonNullNumber(open, 0) > _Utility._toNonNullNumber(close, 0));
                        string type = null;
                        switch (i)
                        {
                            case 0:
                                type = "upperShadow";
                                break;
                            case 1:
                                if (increasing)
                                {
                                    type = "body";
                                }
                                else
                                {
                                    type = "topBorder";
                                }
                                break;
                            case 2:
                                if (increasing)
                                {
                                    type = "topBorder";
                                }
                                else
                                {
                                    type = "body";
                                }
                                break;
                            case 3:
                                type = "lowerShadow";
                                break;
                        }

                        var hitTestResult = this._createPointHitTestResult(point, type);

                        // Once a band contains the point, a rejection by the prediction returns
                        // null right away; the remaining bands and the base test are not tried.
                        if ((prediction == null || prediction.predicate(hitTestResult)))
                        {
                            return hitTestResult;
                        }

                        return null;
                    }
                }
            }

            // Only points that miss every band, including when the band list is empty, fall
            // through to the base hit test.
            return base._hitTest(point, currentZLevel, prediction);
        }

        /// <summary>
        /// Collects the track lines for each configured tracker option. The bands are refreshed
        /// first so that the lines match the current geometry.
        /// </summary>
        public override List<ITracker> _tracker()
        {
            List<ITracker> trackerReturn = new List<ITracker>();

            this._refresh();

            var oTrackerOptions = this._getPlotDefinition()._plotConfigOption.trackers;

            // Returning early when there are no bands also protects _buildCrossHairTracker, which
            // indexes bands 0 to 3 directly.
            if (oTrackerOptions == null || oTrackerOptions.Count == 0 || this._rects.Count == 0)
            {
                return trackerReturn;
            }

            foreach (var item in oTrackerOptions)
            {
                if (item != null)
                {
                    var trackLine = this._calcTrackLine(item);
                    if (trackLine != null && trackLine.Count > 0)
                    {
                        trackLine.forEach(p => { trackerReturn.push(p); });
                    }
                }
            }

            return trackerReturn;
        }

        /// <summary>
        /// Track lines are built only when the x axis view is a line axis. CrossY gives the four
        /// crosshair lines and CrossX gives the single centre line; any other type returns null,
        /// which _tracker skips.
        /// </summary>
        private List<ITracker> _calcTrackLine(GrapeCity.DataVisualization.Options.ITrackerOption oTracker)
        {
            if ((this._getPlotView() as ICartesianPlotView)._xAxisView() is ILineAxisView)
            {
                if (oTracker.type == GrapeCity.DataVisualization.Options.TrackerType.CrossY)
                {
                    return this._buildCrossHairTracker(oTracker);
                }
                else if (oTracker.type == GrapeCity.DataVisualization.Options.TrackerType.CrossX)
                {
                    return this._buildToolTipTracker(oTracker);
                }
            }

            return null;
        }

        /// <summary>
        /// Builds one line at each horizontal edge of the candle. Band 0's top plus the padding
        /// gives the highest wick or body y, and band 3's bottom minus the padding gives the
        /// lowest. Bands 1 and 2 supply the body's top and bottom. With swapped axes, the right and
        /// left edges of the bands are used instead.
        /// </summary>
        private List<ITracker> _buildCrossHairTracker(GrapeCity.DataVisualization.Options.ITrackerOption oTracker)
        {
            _CartesianTrackLine tracker1;
            _CartesianTrackLine tracker2;
            _CartesianTrackLine tracker3;
            _CartesianTrackLine tracker4;
            if (_getSwapAxes())
            {
                tracker1 = _buildCrossHairTracker(this._rects[0], oTracker, this._rects[0].right + _offset);
                tracker2 = _buildCrossHairTracker(this._rects[3], oTracker, this._rects[3].left - _offset);
                tracker3 = _buildCrossHairTracker(this._rects[1], oTracker, this._rects[1].right);
                tracker4 = _buildCrossHairTracker(this._rects[2], oTracker, this._rects[2].left);
            }
            else
            {
                tracker1 = _buildCrossHairTracker(this._rects[0], oTracker, this._rects[0].top + _offset);
                tracker2 = _buildCrossHairTracker(this._rects[3], oTracker, this._rects[3].bottom - _offset);
                tracker3 = _buildCrossHairTracker(this._rects[1], oTracker, this._rects[1].top);
                tracker4 = _buildCrossHairTracker(this._rects[2], oTracker, this._rects[2].bottom);
            }

            var list = new List<ITracker>();

            list.Add(tracker1);
            list.Add(tracker2);
            list.Add(tracker3);
            list.Add(tracker4);

            return list.filter(p => p != null);
        }

        /// <summary>
        /// Draws one line through the centre of the padded outline across the whole plot rectangle:
        /// vertical for normal axes and horizontal when the axes are swapped.
        /// </summary>
        private List<ITracker> _buildToolTipTracker(GrapeCity.DataVisualization.Options.ITrackerOption oTracker)
        {
            ILineAxisView xAV = (this._getPlotView() as ICartesianPlotView)._xAxisView() as ILineAxisView;

            List<ITracker> listReturn = new List<ITracker>();
            IRectangle outlineRect = this._offsetOutline;

            double centerXY;
            IPoint start;
            IPoint end;
            if (!this._getSwapAxes())
            {
                centerXY = outlineRect.left + outlineRect.width / 2;
                start = DrawingFactory.buildPoint(centerXY, xAV._plotRect().top);
                end = DrawingFactory.buildPoint(centerXY, xAV._plotRect().bottom);
            }
            else
            {
                centerXY = outlineRect.top + outlineRect.height / 2;
                start = DrawingFactory.buildPoint(xAV._plotRect().left, centerXY);
                end = DrawingFactory.buildPoint(xAV._plotRect().right, centerXY);
            }

            listReturn.push(new _CartesianTrackLine(oTracker, start, end, outlineRect));

            return listReturn;
        }

        /// <summary>
        /// The coordinate is a pixel position, not a category value. The line spans the x axis plot
        /// rectangle and is horizontal at that y normally, or vertical at that x when the axes are
        /// swapped.
        /// </summary>
        private _CartesianTrackLine _buildCrossHairTracker(IRectangle o, GrapeCity.DataVisualization.Options.ITrackerOption oTrackerOption, double CategoryAxis)
        {
            ILineAxisView xAV = (this._getPlotView() as ICartesianPlotView)._xAxisView() as ILineAxisView;

            IPoint start; IPoint end;
            if (this._getSwapAxes())
            {
                start = DrawingFactory.buildPoint(CategoryAxis, xAV._plotRect().top);
                end = DrawingFactory.buildPoint(CategoryAxis, xAV._plotRect().bottom);
            }
            else
            {
                start = DrawingFactory.buildPoint(xAV._plotRect().left, CategoryAxis);
                end = DrawingFactory.buildPoint(xAV._plotRect().right, CategoryAxis);
            }

            return new _CartesianTrackLine(oTrackerOption, start, end, o);
        }

        /// <summary>
        /// Returns anchor points for the parts chosen by additionalKind, where null selects every
        /// part. The points come in this order: the topBorder edge, the body edge, the upper wick
        /// start, then the lower wick start. When open is greater than close, topBorder uses the
        /// rectangle's top edge and body uses its bottom edge; otherwise the two are swapped. Null
        /// open or close counts as 0.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            var result = new List<IPoint>();

            var kind = this.additionalKind;

            if (this._middleRect != null)
            {
                var openValue = _Utility._toNonNullNumber(this.open, 0);
                var closeValue = _Utility._toNonNullNumber(this.close, 0);

                if (kind == null || kind == "topBorder")
                {
                    if (openValue > closeValue)
                    {
                        result.push(DrawingFactory.buildPoint(this._middleRect.left, this._middleRect.top));
                        result.push(DrawingFactory.buildPoint(this._middleRect.right, this._middleRect.top));
                    }
                    else
                    {
                        result.push(DrawingFactory.buildPoint(this._middleRect.right, this._middleRect.bottom));
                        result.push(DrawingFactory.buildPoint(this._middleRect.left, this._middleRect.bottom));
                    }
                }

                if (kind == null || kind == "body")
                {
                    if (openValue > closeValue)
                    {
                        result.push(DrawingFactory.buildPoint(this._middleRect.right, this._middleRect.bottom));
                        result.push(DrawingFactory.buildPoint(this._middleRect.left, this._middleRect.bottom));
                    }
                    else
                    {
                        result.push(DrawingFactory.buildPoint(this._middleRect.left, this._middleRect.top));
                        result.push(DrawingFactory.buildPoint(this._middleRect.right, this._middleRect.top));
                    }
                }
            }

            var start = this._getTopStart();
            var end = this._getTopEnd();

            if (start != null && end != null)
            {
                if (kind == null || kind == "upperShadow")
                {
                    result.push(_DrawingUtility._buildPointFromReadOnlyPoint(start));
                }
            }

            start = this._getBottomStart();
            end = this._getBottomEnd();

            if (start != null && end != null && (kind == null || kind == "lowerShadow"))
            {
                result.push(_DrawingUtility._buildPointFromReadOnlyPoint(start));
            }

            return result;
        }

        /// <summary>
        /// Returns null when the point has no label content, so no label view is created.
        /// </summary>
        public override IDataLabelView _createDataLabelView(GrapeCity.DataVisualization.Options.IPlotConfigTextOption option)
        {
            var content = this._dataLabel();
            if (content != null)
            {
                return new _CandlestickPointDataLabelView<_CandlestickPointView<TOwnerView>, GrapeCity.DataVisualization.Options.IPlotConfigTextOption>(this, content, option);
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the four hit bands and the padded outline from the current wicks and body. xs
        /// and ys both collect y coordinates. xs receives the body top and ys the body bottom, so
        /// the minimum of xs and the maximum of ys give the candle's full vertical span.
        /// </summary>
        public void _refresh()
        {
            var r = this._getMiddleRect() != null ? this._getMiddleRect() : _DrawingUtility._buildEmptyRectangle();

            bool empty = false;

            double top = r.top;
            double bottom = r.bottom;
            // top1, top2 and top3 are the boundaries between bands: the body top, the body middle
            // and the body bottom.
            double top1 = top;
            double top2 = r.top + r.height / 2;
            double top3 = r.bottom;

            List<double> xs = new List<double>();
            List<double> ys = new List<double>();

            if (this._getTopStart() != null && this._getTopEnd() != null)
            {
                xs.push(this._getTopStart().y, this._getTopEnd().y);
                ys.push(this._getTopStart().y, this._getTopEnd().y);
            }
            if (this._getBottomStart() != null && this._getBottomEnd() != null)
            {
                xs.push(this._getBottomStart().y, this._getBottomEnd().y);
                ys.push(this._getBottomStart().y, this._getBottomEnd().y);
            }

            // A body at the origin with zero size is treated as missing. With both wicks present,
            // each band gets a rectangle of width twice the padding, centred on the wick, and all
            // three boundaries collapse to the midpoint of the wick span. With a wick missing, the
            // bands are cleared and the method returns before the outline is updated.
            if (r.height == 0 && r.width == 0 && r.top == 0 && r.left == 0)
            {
                empty = true;

                if (this._getTopStart() != null && this._getTopEnd() != null && this._getBottomStart() != null && this._getBottomEnd() != null)
                {
                    var rect = DrawingFactory.buildRectangle(this._getTopStart().x - _offset, 0, 2 * _offset, 0);
                    var mid = Math.min(xs.toArray()) + Math.abs(Math.max(ys.toArray()) - Math.min(xs.toArray())) / 2;

                    top3 = top2 = top1 = mid;
                    this._rects = new List<IRectangle>() { rect.clone(), rect.clone(), rect.clone(), rect.clone() };
                }
                else
                {
                    this._rects = new List<IRectangle>();
                    return;
                }
            }
            else
            {
                // Each band starts as a separate copy of the body, so setting the top and height
                // of one does not change the others.
                this._rects = new List<IRectangle>();
                for (int i = 0; i < 4; i++)
                {
                    this._rects.push(_DrawingUtility._buildRectangleFromReadOnlyRectangle(r));
                }
            }

            if (!empty)
            {
                xs.push(r.top);
                ys.push(r.bottom);
            }

            // Example: with body 100 to 140, high at 80 and low at 160, top is 51 and bottom is
            // 189. The bands become 51 to 100, 100 to 120, 120 to 140 and 140 to 189.
            top = Math.min(xs.toArray()) - _offset;
            bottom = Math.max(ys.toArray()) + _offset;

            this._rects[0].top = top;
            this._rects[0].height = top1 - top;
            this._rects[1].top = top1;
            this._rects[1].height = top2 - top1;
            this._rects[2].top = top2;
            this._rects[2].height = top3 - top2;
            this._rects[3].top = top3;
            this._rects[3].height = bottom - top3;

            var height = bottom - top;

            this._offsetOutline = DrawingFactory.buildRectangle(r.left, top, r.width, height);
        }

        /// <summary>
        /// Without a body, the shape is a rectangle 1 pixel wide, centred between the two wick
        /// starts, with height equal to topStart.y minus bottomStart.y. This path reads both wick
        /// starts and expects them to be set.
        /// </summary>
        public override IShape _shape()
        {
            var _middleRect = this._getMiddleRect();

            if (_middleRect == null)
            {
                return new _RectangleShape((this._bottomStart.x + this._topStart.x) / 2, (this._bottomStart.y + this._topStart.y) / 2, 1,
                        this._topStart.y - this._bottomStart.y, 0);
            }

            return new _RectangleShape(_middleRect.left + _middleRect.width / 2, _middleRect.top + _middleRect.height / 2, _middleRect.width,
                _middleRect.height, 0);
        }

        /// <summary>
        /// Bounding box of every part that exists: body corners and wick endpoints. When no part
        /// has been laid out, an empty rectangle is returned.
        /// </summary>
        public override IRectangle _getOutlineRectangle()
        {
            List<double> xs = new List<double>();
            List<double> ys = new List<double>();

            var rect = this._getMiddleRect();

            if (rect != null)
            {
                xs.push(rect.left, rect.right);
                ys.push(rect.top, rect.bottom);
            }

            var start = this._getTopStart();
            var end = this._getTopEnd();

            if (start != null && end != null)
            {
                xs.push(start.x, end.x);
                ys.push(start.y, end.y);
            }

            var start1 = this._getBottomStart();
            var end1 = this._getBottomEnd();

            if (start1 != null && end1 != null)
            {
                xs.push(start1.x, end1.x);
                ys.push(start1.y, end1.y);
            }

            if (xs.Count > 0 && ys.Count > 0)
            {
                var minX = Math.min(xs.toArray());
                var minY = Math.min(ys.toArray());
                var maxX = Math.max(xs.toArray());
                var maxY = Math.max(ys.toArray());

                return DrawingFactory.buildRectangle(minX, minY, maxX - minX, maxY - minY);
            }
            else
            {
                return _DrawingUtility._buildEmptyRectangle();
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "DrawableViewPipeline")
            {
                return this._drawablePipeline;
            }
            return base.queryInterface(name);
        }

        /// <summary>
        /// Tests against the padded hit bands, not the drawn outline, so points within the padding
        /// above or below the candle count as inside. When there are no bands, nothing is inside.
        /// </summary>
        public override bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            foreach (var item in this._rects)
            {
                if (item.contains(point))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
