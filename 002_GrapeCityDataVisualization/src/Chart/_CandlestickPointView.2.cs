/*
 * Lays out, draws, animates and hit-tests a single candlestick in a stock chart. _layoutContent
 * converts the point's high, low, open and close through the plot's axis scale models into two
 * wick segments and a body rectangle. _refresh then turns that geometry into four stacked hit-test
 * bands and a tracker rectangle. _drawShape renders whatever geometry is stored, and the animation
 * methods overwrite that geometry from view caches. _hitTest, _tracker and _createAdornerLocations
 * read the bands and points that layout and refresh leave behind, so _refresh runs at the end of
 * layout and again at the start of _tracker.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Draws itself through _getGraphicsShape, which returns this same instance, so the shape,
    /// animation and hit-test interfaces all share the fields below.
    /// </summary>
    public class _CandlestickPointView : _StockPointView, ICandlestickPointView, IGraphicsShapeView, IUpdateAnimationGraphicsShapeView, IAnimationGraphicsShapeView, IScaleAnimationGraphicsShapeView, ICandlestickGraphicsShape, IGraphicsShape1
    {
        /// <summary>
        /// Holds either zero or exactly four bands after _refresh, ordered top to bottom: above the
        /// body, upper half of the body, lower half of the body, and below the body. _hitTest maps
        /// these indexes to high, open/close and low, and _toBoundaryTrackers reads all four by
        /// index.
        /// </summary>
        private List<IRectangle> _hitTestRects;
        /// <summary>
        /// Spans every band from the top of the first to the bottom of the fourth;
        /// _toCenterTrackers draws its line through this rectangle's center.
        /// </summary>
        private IRectangle _trackerRect;
        public const double __padding = 10d;
        /// <summary>
        /// Wick endpoints in pixel coordinates. Layout sets the top pair from the high value to the
        /// body edge and the bottom pair from the low value to the other body edge. The update
        /// animation may replace them.
        /// </summary>
        private IPoint _topStart;
        private IPoint _topEnd;
        private IPoint _bottomStart;
        private IPoint _bottomEnd;
        /// <summary>
        /// Body of the candle, spanning open to close. Its height is 0 when only one of open or
        /// close could be placed.
        /// </summary>
        private IRectangle _middleRect;

        public _CandlestickPointView(ICartesianSeriesView ownerView, IStockValuePointData data, int index, IPointStyleBuilder pointStyleBuilder) :
            base(ownerView, data, index, pointStyleBuilder)
        {
            // Starts empty so that _contains, _hitTest and _tracker find no bands and return early
            // until _refresh has run.
            this._hitTestRects = new List<IRectangle>();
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

        public IStyle _getStyle(IRenderContext context)
        {
            // The external data-point style is applied after the calculated style, so it acts on
            // the values just computed.
            IStyle style = this._calculateStyle(context);
            this._applyDataPointExternalStyle(style);
            return style;
        }

        public void _drawShape(IRender render, IRenderContext context)
        {
            // Every draw call below sits between beginTransform and restoreTransform. Clearing
            // first stops style left over from the previous shape on the same render from leaking
            // into this one.
            render.beginTransform();
            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, this._getStyle(context));
            if (this._topStart != null && this._topEnd != null)
            {
                // Distinct endpoints draw the wick as is. A zero-length wick is drawn one unit
                // long so it still shows, unless it lies on the body's top edge.
                if (!this._topStart.equalsWith(this._topEnd))
                {
                    render.drawLine(this._topStart.x, this._topStart.y, this._topEnd.x, this._topEnd.y);
                }
                else if (this._middleRect == null || this._topStart.y != this._middleRect.top)
                {
                    // if equalsWith the rect's top point, not draw top line to provent stroke width wrongly 
                    render.drawLine(this._topStart.x, this._topStart.y, this._topEnd.x, this._topEnd.y + 1);
                }
            }
            if (this._bottomStart != null && this._bottomEnd != null)
            {
                // Same rule as the top wick: a zero-length bottom wick gets a one-unit line,
                // except when it sits on the body's bottom edge.
                if (!this._bottomStart.equalsWith(this._bottomEnd))
                {
                    render.drawLine(this._bottomStart.x, this._bottomStart.y, this._bottomEnd.x, this._bottomEnd.y);
                }
                else if (this._middleRect == null || this._bottomStart.y != this._middleRect.bottom)
                {
                    render.drawLine(this._bottomStart.x, this._bottomStart.y, this._bottomEnd.x, this._bottomEnd.y + 1);
                }
            }
            if (this._middleRect != null)
            {
                var middleRect = this._middleRect;
                // A body with open equal to close, or one built from only open or close, has
                // height 0 and is drawn as a horizontal line across its width instead of a
                // rectangle.
                if (middleRect.height != 0)
                {
                    render.drawRect(middleRect.left,
                        middleRect.top,
                        middleRect.width,
                        middleRect.height);
                }
                else
                {
                    render.drawLine(middleRect.left, middleRect.top, middleRect.left + middleRect.width, middleRect.top);
                }
            }
            render.restoreTransform();
        }

        public IAnimationViewCache _getCache()
        {
            // Snapshots the current wick points and body so a later update or scale animation can
            // start from them.
            return new _CandlestickPointAnimationViewCache(this);
        }

        public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale)
        {
            // With no starting cache this is an entry animation that only grows the body about its
            // center. With scale 0.5 and a cached rect (100, 100, 20, 40), the body becomes (105,
            // 110, 10, 20). The wicks are left as they are.
            if (from == null && to != null)
            {
                // A cache of any other type is ignored, leaving the current geometry unchanged.
                if (!(to is ICandlestickPointAnimationViewCache))
                {
                    return;
                }

                var rect = (to as ICandlestickPointAnimationViewCache)._getRectangle();
                if (rect == null)
                {
                    return;
                }

                this._middleRect = DrawingFactory.buildRectangle(
                    rect.left + (1 - scale) * rect.width / 2,
                    rect.top + (1 - scale) * rect.height / 2,
                    rect.width * scale,
                    rect.height * scale);
                this._afterShapeChanged();
                return;
            }
            // When both caches exist, each part is replaced only if both caches hold it. A part
            // missing from either side keeps its current value. A null target cache changes
            // nothing.
            if (from != null && to != null)
            {
                if (!(from is ICandlestickPointAnimationViewCache))
                {
                    return;
                }
                if (!(to is ICandlestickPointAnimationViewCache))
                {
                    return;
                }

                var fromCache = from as ICandlestickPointAnimationViewCache;
                var toCache = to as ICandlestickPointAnimationViewCache;
                if (fromCache._getTopLineStart() != null && fromCache._getTopLineEnd() != null &&
                    toCache._getTopLineStart() != null && toCache._getTopLineEnd() != null)
                {
                    // Each wick endpoint is set from cc.b applied to the matching start and end
                    // points and the animation scale.
                    this._topStart = cc.b(fromCache._getTopLineStart(), toCache._getTopLineStart(), scale);
                    this._topEnd = cc.b(fromCache._getTopLineEnd(), toCache._getTopLineEnd(), scale);
                }
                if (fromCache._getBottomLineStart() != null && fromCache._getBottomLineEnd() != null &&
                    toCache._getBottomLineStart() != null && toCache._getBottomLineEnd() != null)
                {
                    this._bottomStart = cc.b(fromCache._getBottomLineStart(), toCache._getBottomLineStart(), scale);
                    this._bottomEnd = cc.b(fromCache._getBottomLineEnd(), toCache._getBottomLineEnd(), scale);
                }
                if (fromCache._getRectangle() != null && toCache._getRectangle() != null)
                {
                    // The body is set from cc.c applied to the two cached rectangles and the
                    // scale.
                    this._middleRect = cc.c(fromCache._getRectangle(), toCache._getRectangle(), scale);
                }
                this._afterShapeChanged();
            }
        }

        public void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage)
        {
            // Stretches the cached body vertically by the factor while keeping its vertical
            // center. With top 100, height 40 and percentage 0.5, the result has top 110 and
            // height 20, so the center stays at 120. The wicks and the hit-test bands are not
            // recomputed here.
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
                    rect.height * percentage);
                this._afterShapeChanged();
            }
        }

        public void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel)
        {
            // Grows the cached body by a fixed number of pixels, split evenly above and below.
            // With top 100, height 40 and pixel 10, the result has top 95 and height 50.
            if (origin is ICandlestickPointAnimationViewCache)
            {
                var rect = (origin as ICandlestickPointAnimationViewCache)._getRectangle();
                if (rect == null)
                {
                    return;
                }

                this._middleRect = DrawingFactory.buildRectangle(
                    rect.left,
                    rect.top - pixel / 2,
                    rect.width,
                    rect.height + pixel);
                this._afterShapeChanged();
            }
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);

            // Assumes the owning plot view implements IStockPlotView; the cast result is used
            // without a null check.
            var plotView = this._getPlotView() as IStockPlotView;
            var xAxisView = plotView._xAxisView();

            var high = this._data._getHigh();
            var low = this._data._getLow();
            var open = this._data._getOpen();
            var close = this._data._getClose();

            //计算X方向的比例
            var _minDistanceInDimensionValues = plotView._minDistanceInDimensionValues();
            // When the plot reports a minimum distance between dimension values, that value scales
            // the bar width below; without one the factor is 1.
            var xPointRatio = _minDistanceInDimensionValues != null ? _minDistanceInDimensionValues.Value : 1;
            //计算Y方向的比例
            var yAxisView = plotView._yAxisView();
            var centerPointInPixels = this._getCartesianGroupView()._getXScaleValue(this);
            // A point that the group view cannot place on the x axis gets no new geometry, no
            // refresh and no registration with the plot view.
            if (centerPointInPixels == null) return;

            var centerPointInPixelsDouble = (double)centerPointInPixels.Value;
            // Builds the candle's left and right edges around the center. For example, center 200,
            // ratio 1 and bar width 20 give 190 and 210. These edges are then passed through the x
            // axis scale model, and the results replace the two variables.
            var currentPointInUnitLeftInPixels = centerPointInPixelsDouble - 0.5 * xPointRatio * plotView._barWidth();
            var currentPointInUnitRightInPixels = currentPointInUnitLeftInPixels + xPointRatio * plotView._barWidth();

            var leftInUnitByAxis = xAxisView._scaleModel._value(currentPointInUnitLeftInPixels);
            var rightInUnitByAxis = xAxisView._scaleModel._value(currentPointInUnitRightInPixels);

            // If either converted edge is missing or NaN, layout stops before any geometry is
            // touched.
            if (!leftInUnitByAxis.HasValue
                || !rightInUnitByAxis.HasValue
                    || TypeScript.Functions.isNaN(leftInUnitByAxis)
                    || TypeScript.Functions.isNaN(rightInUnitByAxis)) return;

            currentPointInUnitLeftInPixels = (double)leftInUnitByAxis.Value;
            currentPointInUnitRightInPixels = (double)rightInUnitByAxis.Value;

            var currentPointInUnitCenterInPixels = (currentPointInUnitLeftInPixels + currentPointInUnitRightInPixels) / 2;

            var openInPixel = yAxisView._scaleModel._value(open);
            var closeInPixel = yAxisView._scaleModel._value(close);
            var highInPixel = yAxisView._scaleModel._value(high);
            var lowInPixel = yAxisView._scaleModel._value(low);

            // A y value the scale model cannot convert becomes NaN, so every later branch can test
            // availability with isNaN alone.
            var openInPixelInDouble = openInPixel.HasValue ? (double)openInPixel.Value : double.NaN;
            var closeInPixelInDouble = closeInPixel.HasValue ? (double)closeInPixel.Value : double.NaN;
            var highInPixelInDouble = highInPixel.HasValue ? (double)highInPixel.Value : double.NaN;
            var lowInPixelInDouble = lowInPixel.HasValue ? (double)lowInPixel.Value : double.NaN;

            // Takes the smaller converted edge as the body's left, so the width computed later as
            // an absolute difference is never negative.
            var middleRectLeftPoint = currentPointInUnitLeftInPixels < currentPointInUnitRightInPixels ? currentPointInUnitLeftInPixels : currentPointInUnitRightInPixels;

            // filter out isNaN
            var sortArray = new List<double>() { openInPixelInDouble, closeInPixelInDouble };
            var arrayResult = ArrayExtension.filter(sortArray, a => !Functions.isNaN(a));
            // min and max are the body's two edges along y, taken from whichever of open and close
            // converted. If only one converted, min and max are equal.
            var max = arrayResult.Count > 0 ? TypeScript.Math.max(arrayResult.toArray()) : double.NaN;
            var min = arrayResult.Count > 0 ? TypeScript.Math.min(arrayResult.toArray()) : double.NaN;

            // both open and close are NaN, make them highInPixelInDouble and lowInPixelInDouble
            if (Functions.isNaN(max) && Functions.isNaN(min))
            {
                if (!Functions.isNaN(highInPixelInDouble) && !Functions.isNaN(lowInPixelInDouble))
                {
                    max = min = (highInPixelInDouble + lowInPixelInDouble) / 2;
                }
                else if (!Functions.isNaN(highInPixelInDouble))
                {
                    max = min = highInPixelInDouble;
                }
                else if (!Functions.isNaN(lowInPixelInDouble))
                {
                    max = min = lowInPixelInDouble;
                }
            }


            // Four point needed
            if (!Functions.isNaN(currentPointInUnitCenterInPixels) && !Functions.isNaN(min))
            {
                // The top wick runs from high to the body edge at min. Without a high value it
                // collapses to a point at min, which _drawShape then handles as a zero-length
                // wick.
                if (!Functions.isNaN(highInPixelInDouble))
                {
                    this._topStart = DrawingFactory.buildPoint(currentPointInUnitCenterInPixels, highInPixelInDouble);
                }
                else
                {
                    this._topStart = DrawingFactory.buildPoint(currentPointInUnitCenterInPixels, min);
                }

                this._topEnd = DrawingFactory.buildPoint(currentPointInUnitCenterInPixels, min);
            }
            // The bottom wick runs from low to the body edge at max, and collapses to a point at
            // max when low is missing. When either guard fails, the wick fields keep whatever they
            // held before.
            if (!Functions.isNaN(currentPointInUnitCenterInPixels) && !Functions.isNaN(max))
            {
                if (!Functions.isNaN(lowInPixelInDouble))
                {
                    this._bottomStart = DrawingFactory.buildPoint(currentPointInUnitCenterInPixels, lowInPixelInDouble);
                }
                else
                {
                    this._bottomStart = DrawingFactory.buildPoint(currentPointInUnitCenterInPixels, max);
                }

                this._bottomEnd = DrawingFactory.buildPoint(currentPointInUnitCenterInPixels, max);
            }

            // rect 
            if (!Functions.isNaN(currentPointInUnitCenterInPixels) &&
                    !Functions.isNaN(openInPixelInDouble) &&
                    !Functions.isNaN(closeInPixelInDouble) &&
                    !Functions.isNaN(currentPointInUnitRightInPixels) &&
                    !Functions.isNaN(currentPointInUnitLeftInPixels))
            {
                // Full body: top at min, height equal to the pixel distance between open and
                // close. For example, open at 120 and close at 160 give top 120 and height 40.
                this._middleRect = DrawingFactory.buildRectangle(
                    middleRectLeftPoint,
                    min,
                    TypeScript.Math.abs(currentPointInUnitRightInPixels - currentPointInUnitLeftInPixels),
                    TypeScript.Math.abs(closeInPixelInDouble - openInPixelInDouble));
            }
            // rect of close/open not exist in offset values, only draw a line
            else if (!Functions.isNaN(currentPointInUnitCenterInPixels) &&
                !Functions.isNaN(openInPixelInDouble) &&
                !Functions.isNaN(currentPointInUnitRightInPixels) &&
                !Functions.isNaN(currentPointInUnitLeftInPixels))
            {
                // Only open converted: the body is a zero-height rectangle at open's y, which
                // _drawShape renders as a line.
                this._middleRect = DrawingFactory.buildRectangle(
                    middleRectLeftPoint,
                    openInPixelInDouble,
                    TypeScript.Math.abs(currentPointInUnitRightInPixels - currentPointInUnitLeftInPixels),
                    0);
            }
            else if (!Functions.isNaN(currentPointInUnitCenterInPixels) &&
                !Functions.isNaN(closeInPixelInDouble) &&
                !Functions.isNaN(currentPointInUnitRightInPixels) &&
                !Functions.isNaN(currentPointInUnitLeftInPixels))
            {
                this._middleRect = DrawingFactory.buildRectangle(
                    middleRectLeftPoint,
                    closeInPixelInDouble,
                    TypeScript.Math.abs(currentPointInUnitRightInPixels - currentPointInUnitLeftInPixels),
                    0);
            }

            // _refresh must follow the geometry update so the hit-test bands and tracker rectangle
            // match the new wicks and body.
            this._afterShapeChanged();

            this._refresh();

            // Registers this view with the plot view on each successful layout pass.
            plotView._visualViews.push(this);
        }

        public override void _draw(IRender render, IRenderContext context)
        {
            this._getGraphicsShape()._drawShape(render, context);
        }

        public override bool _contains(IPoint point)
        {
            // A point counts as inside when any of the four bands contains it; before the first
            // refresh the list is empty and this returns false.
            foreach (var rect in this._hitTestRects)
            {
                if (rect.contains(point))
                {
                    return true;
                }
            }

            return false;
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only answers at this view's own z level, so other levels fall through to other
            // views.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            // The first band containing the point wins, and its index chooses which value the
            // description names.
            for (var i = 0; i < this._hitTestRects.Count; i++)
            {
                var rect = this._hitTestRects[i];
                if (rect != null && rect.contains(point))
                {
                    var open = this._data._getOpen();
                    var close = this._data._getClose();
                    // A missing open or close counts as 0 here. upperBound is true when open is
                    // greater than close, and it decides whether band 1 reports open or close.
                    // Band 2 always reports the other one.
                    var upperBound = (open.HasValue ? (double)open.Value : 0) >
                                    (close.HasValue ? (double)close.Value : 0);
                    string descriptionKey = null;
                    switch (i)
                    {
                        case 0:
                            descriptionKey = ChartText.index_Common_VisualElementDetails_highValueIs;
                            break;

                        case 1:
                            if (upperBound)
                                descriptionKey = ChartText.index_Common_VisualElementDetails_openValueIs;
                            else
                                descriptionKey = ChartText.index_Common_VisualElementDetails_closeValueIs;
                            break;

                        case 2:
                            if (upperBound)
                                descriptionKey = ChartText.index_Common_VisualElementDetails_closeValueIs;
                            else
                                descriptionKey = ChartText.index_Common_VisualElementDetails_openValueIs;
                            break;

                        case 3:
                            descriptionKey = ChartText.index_Common_VisualElementDetails_lowValueIs;
                            break;
                    }
                    var hitTestResult = new HitTestResult(point, this, this, ElementType.StockPoint, descriptionKey);

                    // A rejected prediction returns null right away rather than falling back to
                    // the base hit test.
                    if (prediction != null)
                    {
                        if (!prediction.predicate(hitTestResult))
                        {
                            return null;
                        }
                    }

                    return hitTestResult;
                }
            }
            // Points outside every band fall through to the base class.
            return base._hitTest(point, currentZLevel, prediction);
        }

        public override List<ITracker> _tracker()
        {
            // Rebuilds the bands first so the trackers reflect the current geometry, including
            // after an animation has moved the body.
            this._refresh();
            var trackerOptions = this._getDefinition()._plotConfigOption.trackers;
            // Boundary trackers index all four bands, so an empty band list, which _refresh leaves
            // when it has nothing to measure, ends here with no trackers.
            if (trackerOptions == null ||
                trackerOptions.Count == 0 ||
                this._hitTestRects.Count == 0)
            {
                return new List<ITracker>();
            }

            var trackers = new List<ITracker>();
            foreach (var o in trackerOptions)
            {
                // Null options are skipped, and an option that yields no trackers adds nothing to
                // the result.
                if (o == null)
                {
                    continue;
                }
                var tracker = this._toTracker(o);
                if (tracker != null &&
                    tracker.Count > 0)
                {
                    tracker.forEach(t => trackers.Add(t));
                }
            }
            return trackers;
        }

        private List<ITracker> _toTracker(ITrackerOption option)
        {
            // Trackers are built only when the x axis view is a line axis and the option type is
            // Boundary or Center; every other case yields null.
            if ((this._getPlotView() as ICartesianPlotView)._xAxisView() is ILineAxisView)
            {

                if (option.type == TrackerType.Boundary)
                {
                    return this._toBoundaryTrackers(option);
                }

                if (option.type == TrackerType.Center)
                {
                    return this._toCenterTrackers(option);
                }
            }
            return null;
        }
        private List<ITracker> _toBoundaryTrackers(ITrackerOption option)
        {
            // Boundary lines go through the wick ends and the body edges. With unswapped axes,
            // band 0's top plus 29 and band 3's bottom minus 29 undo the 29-unit margin that
            // _refresh added, giving the outer wick ends. Band 1's top and band 2's bottom are the
            // body edges. With swapped axes, the same positions are taken from the bands' left and
            // right edges.
            var isHorizontalOrSwapedAxes = this._isSwapedAxes();
            if (isHorizontalOrSwapedAxes)
            {
                var topTracker = this._buildTrackLine(this._hitTestRects[0], option, this._hitTestRects[0].right + 29);
                var middleLeftTracker = this._buildTrackLine(this._hitTestRects[3], option, this._hitTestRects[3].left - 29);
                var bottomTracker = this._buildTrackLine(this._hitTestRects[2], option, this._hitTestRects[2].left);
                var middleRightTracker = this._buildTrackLine(this._hitTestRects[1], option, this._hitTestRects[1].right);
                // The list is ordered by position rather than by band index, and any null tracker
                // is dropped.
                return new List<ITracker> { topTracker, middleLeftTracker, middleRightTracker, bottomTracker }
                .filter(n => n != null);
            }
            else
            {
                var topTracker = this._buildTrackLine(this._hitTestRects[0], option, this._hitTestRects[0].top + 29);
                var middleBottomTracker = this._buildTrackLine(this._hitTestRects[1], option, this._hitTestRects[1].top);
                var middleTopTracker = this._buildTrackLine(this._hitTestRects[3], option, this._hitTestRects[3].bottom - 29);
                var bottomTracker = this._buildTrackLine(this._hitTestRects[2], option, this._hitTestRects[2].bottom);
                return new List<ITracker> { topTracker, middleTopTracker, middleBottomTracker, bottomTracker }
                .filter(n => n != null);
            }
        }
        private List<ITracker> _toCenterTrackers(ITrackerOption option)
        {
            // Uses the plot rect of the x axis view, taken as a line axis, as the span of the
            // tracker line.
            var yAxisView = (this._getPlotView() as ICartesianPlotView)._xAxisView() as ILineAxisView;
            var trackers = new List<ITracker>();
            var middleRect = this._trackerRect;
            if (!this._isSwapedAxes())
            {
                // With unswapped axes the tracker is a line at the tracker rectangle's horizontal
                // center, running from the plot rect's top to its bottom. With swapped axes it is
                // a line at the vertical center, running from the plot rect's left to its right.
                var x = middleRect.left + middleRect.width / 2;
                var startPosition = DrawingFactory.buildPoint(x, yAxisView._plotRect().top);
                var endPosition = DrawingFactory.buildPoint(x, yAxisView._plotRect().bottom);
                trackers.push(new _CartesianTrackLine(option, startPosition, endPosition, middleRect));
            }
            else
            {
                var y = middleRect.top + middleRect.height / 2;
                var startPosition = DrawingFactory.buildPoint(yAxisView._plotRect().left, y);
                var endPosition = DrawingFactory.buildPoint(yAxisView._plotRect().right, y);
                trackers.push(new _CartesianTrackLine(option, startPosition, endPosition, middleRect));
            }
            return trackers;
        }

        private _CartesianTrackLine _buildTrackLine(IRectangle rect, ITrackerOption option, double position)
        {
            var yAxisView = (this._getPlotView() as ICartesianPlotView)._xAxisView() as ILineAxisView;
            IPoint startPosition, endPosition;
            // position is an x when the axes are swapped and a y otherwise. In each case the line
            // crosses the whole plot rect of the x axis view, and the band is stored with the
            // tracker.
            if (this._isSwapedAxes())
            {
                startPosition = DrawingFactory.buildPoint(position, yAxisView._plotRect().top);
                endPosition = DrawingFactory.buildPoint(position, yAxisView._plotRect().bottom);
            }
            else
            {
                startPosition = DrawingFactory.buildPoint(yAxisView._plotRect().left, position);
                endPosition = DrawingFactory.buildPoint(yAxisView._plotRect().right, position);
            }
            return new _CartesianTrackLine(option, startPosition, endPosition, rect);
        }

        protected override List<IPoint> _createAdornerLocations()
        {
            // A null additionalKind means every location is wanted. Otherwise only the pair or
            // point for that kind is returned: up to two body corners per body edge plus one point
            // per wick.
            var rect = this._getMiddleRect();
            var locations = new List<IPoint>();
            if (rect != null)
            {
                var openTmp = this.open;
                // Missing open or close values count as 0 when choosing which body edge counts as
                // the top.
                var open = openTmp.HasValue ? (double)openTmp.Value : 0;

                var closeTmp = this.close;
                var close = closeTmp.HasValue ? (double)closeTmp.Value : 0;

                if (this.additionalKind == null ||
                        this.additionalKind == _AdornerAdditionalKind.bodyTop)
                {
                    // When open is greater than close, the bodyTop corners are taken from
                    // rect.top, left then right. Otherwise they come from rect.bottom, right then
                    // left. bodyBottom takes the opposite edge, so the two pairs never repeat an
                    // edge.
                    if (open > close)
                    {
                        locations.push(DrawingFactory.buildPoint(rect.left, rect.top));
                        locations.push(DrawingFactory.buildPoint(rect.right, rect.top));
                    }
                    else
                    {
                        locations.push(DrawingFactory.buildPoint(rect.right, rect.bottom));
                        locations.push(DrawingFactory.buildPoint(rect.left, rect.bottom));
                    }

                }
                if (this.additionalKind == null ||
                        this.additionalKind == _AdornerAdditionalKind.bodyBottom)
                {
                    if (open > close)
                    {
                        locations.push(DrawingFactory.buildPoint(rect.right, rect.bottom));
                        locations.push(DrawingFactory.buildPoint(rect.left, rect.bottom));
                    }
                    else
                    {
                        locations.push(DrawingFactory.buildPoint(rect.left, rect.top));
                        locations.push(DrawingFactory.buildPoint(rect.right, rect.top));
                    }
                }
            }

            var topStart = this._getTopStart();
            var topEnd = this._getTopEnd();
            if (topStart != null &&
                    topEnd != null &&
                    (this.additionalKind == null ||
                    this.additionalKind == _AdornerAdditionalKind.wickTop))
            {
                // A wick adds only its start point, which is the high or low end and not the end
                // touching the body.
                locations.push(_DrawingUtility._buildPointFromReadOnlyPoint(topStart));
            }
            var bottomStart = this._getBottomStart();
            var bottomEnd = this._getBottomEnd();
            if (bottomStart != null &&
                    bottomEnd != null &&
                    (this.additionalKind == null ||
                        this.additionalKind == _AdornerAdditionalKind.wickBottom))
            {
                locations.push(_DrawingUtility._buildPointFromReadOnlyPoint(bottomStart));
            }
            return locations;
        }

        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            // Returns null when the point has no data label.
            var dataLabel = this._dataLabel();
            if (dataLabel != null)
            {
                return new _CandlestickPointDataLabelView(this, dataLabel, option);
            }
            return null;
        }

        public void _refresh()
        {
            var hasTopLineAndBottomLine = false;
            // Falls back to an empty rectangle when layout produced no body, so the measurements
            // below always have values.
            var currentRect = this._getMiddleRect() == null ? _DrawingUtility._buildEmptyRectangle() : this._getMiddleRect();
            var top = currentRect.top;
            var middle = currentRect.top + currentRect.height / 2;
            var bottom = currentRect.bottom;

            // Both lists start with the same wick y values and differ only in the body edge added
            // later. The smallest of the first and the largest of the second give the outer limits
            // of the bands.
            var topPointList = new List<double>();
            var bottomPointList = new List<double>();
            if (this._getTopStart() != null &&
                    this._getTopEnd() != null)
            {
                topPointList.push(this._getTopStart().y, this._getTopEnd().y);
                bottomPointList.push(this._getTopStart().y, this._getTopEnd().y);
            }
            if (this._getBottomStart() != null &&
                    this._getBottomEnd() != null)
            {
                topPointList.push(this._getBottomStart().y, this._getBottomEnd().y);
                bottomPointList.push(this._getBottomStart().y, this._getBottomEnd().y);
            }

            //  如果middleRect：height、width、top、left全为0，说明是dummy点
            if (currentRect.height == 0 &&
                currentRect.width == 0 &&
                currentRect.top == 0 &&
                currentRect.left == 0)
            {
                hasTopLineAndBottomLine = true;

                if (this._getTopStart() != null &&
                        this._getTopEnd() != null &&
                        this._getBottomStart() != null &&
                        this._getBottomEnd() != null)
                {

                    var rect = DrawingFactory.buildRectangle(
                        this._getTopStart().x - 29,
                        0,
                        58,
                        0);
                    this._hitTestRects = new List<IRectangle>() { rect.clone(), rect.clone(), rect.clone(), rect.clone() };

                    var startOffset = TypeScript.Math.min(topPointList.toArray()) + TypeScript.Math.abs(TypeScript.Math.max(bottomPointList.toArray()) - TypeScript.Math.min(topPointList.toArray())) / 2;
                    bottom = startOffset;
                    middle = startOffset;
                    top = startOffset;
                }
                else
                {
                    // With a placeholder body and a missing wick there is nothing to measure. The
                    // bands are cleared and _trackerRect keeps its previous value, but _tracker
                    // returns early because there are no bands.
                    this._hitTestRects = new List<IRectangle>();
                    return;
                }
            }
            else
            {
                // Each of the four bands starts as a copy of the body, keeping its left and width.
                // Only top and height are set below.
                this._hitTestRects = new List<IRectangle>();
                for (var i = 0; i < 4; i++)
                {
                    this._hitTestRects.push(_DrawingUtility._buildRectangleFromReadOnlyRectangle(currentRect));
                }
            }

            if (!hasTopLineAndBottomLine)
            {
                topPointList.push(currentRect.top);
                bottomPointList.push(currentRect.bottom);
            }

            // calc
            var min = TypeScript.Math.min(topPointList.toArray()) - 29;
            var max = TypeScript.Math.max(bottomPointList.toArray()) + 29;
            // top line
            this._hitTestRects[0].top = min;
            this._hitTestRects[0].height = top - min;
            this._hitTestRects[1].top = top;
            this._hitTestRects[1].height = middle - top;
            this._hitTestRects[2].top = middle;
            this._hitTestRects[2].height = bottom - middle;
            this._hitTestRects[3].top = bottom;
            this._hitTestRects[3].height = max - bottom;
            var height = max - min;
            this._trackerRect = DrawingFactory.buildRectangle(currentRect.left, min, currentRect.width, height);

            return;
        }

        public override IShape _shape()
        {
            // Assumes layout has produced a body. The rectangle shape is built from the body's
            // center, so a body at (100, 120, 20, 40) gives center (110, 140) with the same width
            // and height.
            var rect = this._getMiddleRect();
            return new _RectangleShape(rect.left + rect.width / 2, rect.top + rect.height / 2, rect.width, rect.height, 0);
        }

        public override IRectangle _getOutlineRectangle()
        {
            // Collects the x and y of the body corners and of every available wick endpoint, then
            // returns their bounding box. An empty rectangle is returned when there is neither a
            // body nor a wick.
            var xPoints = new List<double>();
            if (this._getMiddleRect() != null)
            {
                xPoints.push(this._getMiddleRect().left, this._getMiddleRect().right);
            }
            var yPoints = new List<double>();
            if (this._getMiddleRect() != null)
            {
                yPoints.push(this._getMiddleRect().top, this._getMiddleRect().bottom);
            }

            var topStart = this._getTopStart();
            var topEnd = this._getTopEnd();
            if (topStart != null && topEnd != null)
            {
                xPoints.push(topStart.x, topEnd.x);
                yPoints.push(topStart.y, topEnd.y);
            }
            var bottomStart = this._getBottomStart();
            var bottomEnd = this._getBottomEnd();
            if (bottomStart != null && bottomEnd != null)
            {
                xPoints.push(bottomStart.x, bottomEnd.x);
                yPoints.push(bottomStart.y, bottomEnd.y);
            }
            if (xPoints.Count > 0 && yPoints.Count > 0)
            {
                var left = TypeScript.Math.min(xPoints.toArray());
                var top = TypeScript.Math.min(yPoints.toArray());
                var right = TypeScript.Math.max(xPoints.toArray());
                var bottom = TypeScript.Math.max(yPoints.toArray());
                return DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
            }
            else
            {
                return _DrawingUtility._buildEmptyRectangle();
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            // A request for the candlestick color-function interface is answered with this view's
            // drawable pipeline; every other name goes to the base class.
            if (name == CandlestickStyles._.colorFunction)
            {
                return this._drawablePipeline;
            }

            return base.queryInterface(name);
        }
    }
}
