/*
 * Lays out, draws, animates and hit-tests one high-low-open-close stock point as three line
 * segments: a vertical bar, a left tick at the open value and a right tick at the close value.
 * _layoutContent maps the data values through the axis scale models into six points _p1 to _p6,
 * and _refresh then derives the bounding rectangle and the hit rectangles from those points.
 * Drawing, hit testing, _contains, _shape, adorners and trackers all read that shared state, so
 * layout must run before they return anything useful. Update animation overwrites the same points
 * from two animation caches, and trackers are built only when the x axis view is a line axis.
 */
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _HlocPointView<TOwnerView> : _BaseStockPointView<TOwnerView>, IHlocPointView where TOwnerView : class, ICartesianSeriesView, IWithDefinition<ICartesianPlotDefinition>
    {
        /// <summary>
        /// Square of side 2 × _trackerLen centred on the bar start _p1, rebuilt by _refresh and
        /// null until it first runs.
        /// </summary>
        private IRectangle _itemMiddleRect;
        /// <summary>
        /// Band _trackerLen tall, centred on the open tick and spanning _p3.x to _p4.x.
        /// </summary>
        private IRectangle _lowerOpenRect;
        /// <summary>
        /// Square of side 2 × _trackerLen centred on the bar end _p2.
        /// </summary>
        private IRectangle _upperCloseRect;
        /// <summary>
        /// Band _trackerLen tall, centred on the close tick and spanning _p5.x to _p6.x.
        /// </summary>
        private IRectangle _lowerCloseRect;
        /// <summary>
        /// Rectangle covering the whole bar from _p1 to _p2, padded by _trackerLen on every side.
        /// </summary>
        private IRectangle _upperOpenRect;
        /// <summary>
        /// _p1 and _p2 are the bar ends at the centre x, _p3 and _p4 run from the left edge to the
        /// centre at the open y, and _p5 and _p6 run from the centre to the right edge at the close
        /// y; any pair stays null when its value did not map to a pixel.
        /// </summary>
        private IPoint _p1;
        private IPoint _p2;
        private IPoint _p3;
        private IPoint _p4;
        private IPoint _p5;
        private IPoint _p6;
        /// <summary>
        /// Padding used for hit rectangles and tracker rectangles, and the default tracker band
        /// height.
        /// </summary>
        private readonly double _trackerLen = dp.d(29);
        public _HlocPointView(TOwnerView ownerView, IStockValuePointData data, int index) : base(ownerView, data, index)
        {
        }
        /// <summary>
        /// The view is its own graphics shape, so _draw goes through _drawShape on this same
        /// instance.
        /// </summary>
        public IGraphicsShape1 _getGraphicsShape()
        {
            return this;
        }
        public IReadOnlyPoint _getHighLowStart()
        {
            return this._p1;
        }
        public IReadOnlyPoint _getHighLowEnd()
        {
            return this._p2;
        }
        public IReadOnlyPoint _getOpenStart()
        {
            return this._p3;
        }
        public IReadOnlyPoint _getOpenEnd()
        {
            return this._p4;
        }
        public IReadOnlyPoint _getCloseStart()
        {
            return this._p5;
        }
        public IReadOnlyPoint _getCloseEnd()
        {
            return this._p6;
        }
        /// <summary>
        /// The style is calculated again on every call, and the external data-point style is
        /// applied after it so those settings win.
        /// </summary>
        public IStyle _getStyle(IRenderContext context)
        {
            var style = this._calculateStyle(context);
            this._applyDataPointExternalStyle(style);
            return style;
        }
        public IRegion _getClippingRegion()
        {
            return this._getClipping();
        }
        /// <summary>
        /// Draws each segment whose two endpoints both exist, all with the one style applied here,
        /// between a paired begin and restore of the render transform.
        /// </summary>
        public void _drawShape(IRender render, IRenderContext context)
        {
            render.beginTransform();
            if (this._p1 != null)
            {
                _StyleUtility._clearStyle(render);
                _StyleUtility._applyStyle(render, this._getStyle(context));
                if (this._p2 != null)
                {
                    render.drawLine(this._p1.x, this._p1.y, this._p2.x, this._p2.y, null!, null!);
                }
            }
            if (!(this._p3 is null))
            {
                if (!(this._p4 is null))
                {
                    render.drawLine(this._p3.x, this._p3.y, this._p4.x, this._p4.y, null!, null!);
                }
            }
            if (!(this._p5 is null))
            {
                if (!(this._p6 is null))
                {
                    render.drawLine(this._p5.x, this._p5.y, this._p6.x, this._p6.y, null!, null!);
                }
            }
            // Must stay paired with beginTransform above, or later drawing on this render inherits
            // the transform.
            render.restoreTransform();
        }
        public IAnimationViewCache? _getCache()
        {
            // Each call returns a new cache built from this view, which update animation later
            // reads back as the from or to state.
            return new _HlocPointAnimationViewCache(this);
        }
        /// <summary>
        /// Each segment is handled on its own: only when both its endpoints exist in both caches
        /// are its two points replaced by the results of bx.b with scale. A segment missing an
        /// endpoint in either cache keeps its current points.
        /// </summary>
        public void _runUpdateAnimation(IAnimationViewCache? from, IAnimationViewCache to, double scale)
        {
            if (from != null && to != null)
            {
                if (from is IHlocPointAnimationViewCache fromStockValuePointAnimationViewCache &&
                    to is IHlocPointAnimationViewCache toStockValuePointAnimationViewCache)
                {
                    if (fromStockValuePointAnimationViewCache._getHighLowStart() != null)
                    {
                        if (fromStockValuePointAnimationViewCache._getHighLowEnd() != null)
                        {
                            if (toStockValuePointAnimationViewCache._getHighLowStart() != null)
                            {
                                if (toStockValuePointAnimationViewCache._getHighLowEnd() != null)
                                {
                                    this._p1 = bx.b(fromStockValuePointAnimationViewCache._getHighLowStart(), toStockValuePointAnimationViewCache._getHighLowStart(), scale);
                                    this._p2 = bx.b(fromStockValuePointAnimationViewCache._getHighLowEnd(), toStockValuePointAnimationViewCache._getHighLowEnd(), scale);
                                }
                            }
                        }
                    }
                    if (fromStockValuePointAnimationViewCache._getOpenStart() != null)
                    {
                        if (fromStockValuePointAnimationViewCache._getOpenEnd() != null)
                        {
                            if (toStockValuePointAnimationViewCache._getOpenStart() != null)
                            {
                                if (toStockValuePointAnimationViewCache._getOpenEnd() != null)
                                {
                                    this._p3 = bx.b(fromStockValuePointAnimationViewCache._getOpenStart(), toStockValuePointAnimationViewCache._getOpenStart(), scale);
                                    this._p4 = bx.b(fromStockValuePointAnimationViewCache._getOpenEnd(), toStockValuePointAnimationViewCache._getOpenEnd(), scale);
                                }
                            }
                        }
                    }
                    if (fromStockValuePointAnimationViewCache._getCloseStart() != null)
                    {
                        if (fromStockValuePointAnimationViewCache._getCloseEnd() != null)
                        {
                            if (toStockValuePointAnimationViewCache._getCloseStart() != null)
                            {
                                if (toStockValuePointAnimationViewCache._getCloseEnd() != null)
                                {
                                    this._p5 = bx.b(fromStockValuePointAnimationViewCache._getCloseStart(), toStockValuePointAnimationViewCache._getCloseStart(), scale);
                                    this._p6 = bx.b(fromStockValuePointAnimationViewCache._getCloseEnd(), toStockValuePointAnimationViewCache._getCloseEnd(), scale);
                                }
                            }
                        }
                    }
                    // Runs once both caches are HLOC caches, even when no segment was replaced;
                    // _refresh is not called here, so the hit rectangles keep their layout
                    // positions.
                    this._afterShapeChanged();
                }
            }
        }
        /// <summary>
        /// The result is null when the plot view does not implement IHlocPlotView, and
        /// _layoutContent uses it without a check, so the plot view must implement it.
        /// </summary>
        protected IHlocPlotView _hlocPlotView()
        {
            return this._getPlotView() as IHlocPlotView;
        }
        public override void _draw(IRender render, IRenderContext context)
        {
            this._getGraphicsShape()._drawShape(render, context);
        }
        /// <summary>
        /// Only answers at this view's z-level. An open or close band beats the bar-end squares,
        /// the squares beat the whole-bar rectangle, and only when nothing here hits does the base
        /// class get the point.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            IHitTestResult hitTestResult;
            var rect1 = this._itemMiddleRect;
            var rect2 = this._upperCloseRect;
            var rect3 = this._lowerOpenRect;
            var rect4 = this._lowerCloseRect;
            var rect5 = this._upperOpenRect;
            IRectangle shape = null;
            IRectangle region = null;
            // When the point lies in both end squares, the nearer endpoint decides and a tie goes
            // to the start; for example, 3 px from _p1 and 10 px from _p2 selects the start
            // square.
            if (rect1 != null && rect1.contains(point) && (rect2 != null && rect2.contains(point)))
            {
                double num1 = this._getDistance(point, this._getHighLowStart());
                double num2 = this._getDistance(point, this._getHighLowEnd());
                shape = num1 <= num2 ? rect1 : rect2;
            }
            else
            {
                if (rect1 != null && rect1.contains(point))
                    shape = rect1;
                else if (rect2 != null && rect2.contains(point))
                    shape = rect2;
            }
            // The open band is tested before the close band, so where they overlap the open type
            // wins.
            if (rect3 != null && rect3.contains(point))
                region = rect3;
            else if (rect4 != null && rect4.contains(point))
                region = rect4;
            // A band hit gives the open or close type whether or not an end square also hit; a
            // square-only hit gives the Y type for the start square and the X type for the end
            // square.
            if (region != null && shape != null)
            {
                string dataPointType = region == rect3 ? XConstants.strDetailDataPointTypeHLOCLowerOpen : XConstants.strDetailDataPointTypeHLOCUpperClose;
                hitTestResult = this._createPointHitTestResult(point, dataPointType);
            }
            else if (region != null)
                hitTestResult = this._createPointHitTestResult(point, region == rect3 ? XConstants.strDetailDataPointTypeHLOCLowerOpen : XConstants.strDetailDataPointTypeHLOCUpperClose);
            else if (shape != null)
                hitTestResult = this._createPointHitTestResult(point, shape == rect1 ? XConstants.strDetailDataPointTypeHLOCY : XConstants.strDetailDataPointTypeHLOCX);
            else if (rect5 != null && rect5.contains(point))
                hitTestResult = this._createPointHitTestResult(point, (string)null);
            else
                hitTestResult = (IHitTestResult)null;
            // A result that the prediction rejects returns null at once, without falling back to
            // the base hit test.
            if (hitTestResult != null)
            {
                if (prediction != null && !prediction.predicate(hitTestResult))
                    return (IHitTestResult)null;
                return hitTestResult;
            }
            else
                return base._hitTest(point, currentZLevel, prediction);
        }
        /// <summary>
        /// Euclidean distance, symmetric in its arguments; for example, (0,0) and (3,4) give 5.
        /// </summary>
        private double _getDistance(IReadOnlyPoint start, IReadOnlyPoint end)
        {
            var xDis = end.x - start.x;
            var yDis = end.y - start.y;
            var distance = Math.sqrt(xDis * xDis + yDis * yDis);
            return distance;
        }
        /// <summary>
        /// Adorner points go in the order bar start, open start, close end, bar end, skipping
        /// nulls, so the list holds zero to four points.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            var points = new List<IPoint>();
            if (this._getHighLowStart() != null)
            {
                points.push(_DrawingUtility._buildPointFromReadOnlyPoint(this._getHighLowStart()));
            }
            if (this._getOpenStart() != null)
                points.push(_DrawingUtility._buildPointFromReadOnlyPoint(this._getOpenStart()));
            if (this._getCloseEnd() != null)
                points.push(_DrawingUtility._buildPointFromReadOnlyPoint(this._getCloseEnd()));
            if (this._getHighLowEnd() != null)
                points.push(_DrawingUtility._buildPointFromReadOnlyPoint(this._getHighLowEnd()));
            return points;
        }
        /// <summary>
        /// Returns null when this point has no data-label content, so callers must expect no label
        /// view.
        /// </summary>
        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            var dataLabelContent = this._dataLabel();
            if ((object)dataLabelContent != null)
                return new _HlocPointDataLabelView<_HlocPointView<TOwnerView>, IPlotConfigTextOption>(this, dataLabelContent, option);
            else
                return null;
        }
        /// <summary>
        /// Works in data units first and then in pixels: the shape's width comes from the minimum x
        /// spacing and the plot's width percentage, centred on the point's x value, and the four y
        /// values are mapped through the y axis scale.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            var high = this._data._getHigh();
            var low = this._data._getLow();
            var open = this._data._getOpen();
            var close = this._data._getClose();
            var plotView = this._hlocPlotView();
            // Falls back to a spacing of 1 data unit when the plot reports no minimum distance.
            double minDistance = plotView._minDistanceInDimensionValues() != null ? plotView._minDistanceInDimensionValues()!.Value : 1;
            var xAxis = plotView._xAxisView();
            var yAxis = plotView._yAxisView();
            var xValue = this._getCartesianGroupView()._getXScaleValue(this);
            // Returning early here, or at the NaN check below, leaves any earlier points,
            // rectangles and registration unchanged.
            if (xValue == null)
                return;
            // For example, x 10 with spacing 2 and a width percentage of 0.5 gives left 9.5 and
            // right 10.5 before mapping to pixels.
            double left = xValue.Value - 0.5 * minDistance * plotView._getStockShapeWidthPercentage();
            var leftPosition = xAxis._scaleModel._value(left);
            double right = left + minDistance * plotView._getStockShapeWidthPercentage();
            var rightPosition = xAxis._scaleModel._value(right);
            if (leftPosition == null || rightPosition == null || Functions.isNaN(leftPosition) || Functions.isNaN(rightPosition))
                return;
            left = leftPosition.Value;
            right = rightPosition.Value;
            // The pixel centre is where the bar and the inner ends of both ticks sit.
            double center = (left + right) / 2.0;
            var highPosition = yAxis._scaleModel._value(high);
            var lowPosition = yAxis._scaleModel._value(low);
            var openPosition = yAxis._scaleModel._value(open);
            var closePosition = yAxis._scaleModel._value(close);
            // A value the scale cannot map becomes NaN, so only its own segment is skipped below.
            double highY = highPosition.HasValue ? highPosition.Value : double.NaN;
            double lowY = lowPosition.HasValue ? lowPosition.Value : double.NaN;
            double openY = openPosition.HasValue ? openPosition.Value : double.NaN;
            double closeY = closePosition.HasValue ? closePosition.Value : double.NaN;
            // The bar spans the pixel extremes of all four mapped values, not only high and low;
            // for example, y positions 50, 150, 80 and 120 put _p1 at 50 and _p2 at 150.
            var list = new List<double>() { highY, lowY, openY, closeY }.filter(p => !Functions.isNaN(p));
            var minY = list.Count > 0 ? Math.min(list.ToArray()) : double.NaN;
            var maxY = list.Count > 0 ? Math.max(list.ToArray()) : double.NaN;
            if (!Functions.isNaN(center) && !Functions.isNaN(minY))
                this._p1 = DrawingFactory.buildPoint(center, minY);
            if (!Functions.isNaN(center) && !Functions.isNaN(maxY))
                this._p2 = DrawingFactory.buildPoint(center, maxY);
            // center minus half the mapped width lands on the left edge, so the open tick points
            // left and the close tick below points right.
            if (!Functions.isNaN(center) && !Functions.isNaN(openY))
            {
                this._p3 = DrawingFactory.buildPoint(center - Math.abs(right - left) / 2.0, openY);
                this._p4 = DrawingFactory.buildPoint(center, openY);
            }
            if (!Functions.isNaN(center) && !Functions.isNaN(closeY) && !Functions.isNaN(right) && !Functions.isNaN(left))
            {
                this._p5 = DrawingFactory.buildPoint(center, closeY);
                this._p6 = DrawingFactory.buildPoint(center + Math.abs(right - left) / 2.0, closeY);
            }
            // _refresh must follow the point updates so the bounding and hit rectangles match
            // them; the view is then added to the plot's visual views on every layout pass.
            this._afterShapeChanged();
            this._refresh();
            plotView._visualViews.push(this);
        }
        /// <summary>
        /// Returns an empty list when no tracker options exist; null options and null or empty
        /// tracker results are skipped, and results are appended in option order.
        /// </summary>
        public override List<ITracker> _tracker()
        {
            var trackers = new List<ITracker>();
            var trackerOptions = this._getPlotDefinition()._plotConfigOption.trackers;
            if (trackerOptions == null || trackerOptions.Count == 0)
            {
                return trackers;
            }
            foreach (var tracker in trackerOptions)
            {
                if (tracker != null)
                {
                    var tracks = this._createTrackers(tracker!);
                    if (tracks != null && tracks.Count > 0)
                    {
                        tracks.forEach(track => trackers.push(track));
                    }
                }
            }
            return trackers;
        }
        /// <summary>
        /// Only a line x axis gets trackers: TrackLine yields several lines, TrackPoint yields one,
        /// and any other type yields null, which _tracker skips.
        /// </summary>
        private List<ITracker> _createTrackers(ITrackerOption option)
        {
            if (((this._getPlotView() as ICartesianPlotView)._xAxisView() is ILineAxisView))
                return option.type == TrackerType.TrackLine ? this._createTrackLines(option) : (option.type == TrackerType.TrackPoint ? new List<ITracker>() { this._createTrackPoint(option) } : null);
            return null;
        }
        /// <summary>
        /// Builds up to four track lines, for open, close, bar start and bar end, each with its
        /// hover rectangle. The rectangles are derived from one another in this order, so the close
        /// rectangle uses the open one and the bar rectangles use both.
        /// </summary>
        private List<ITracker> _createTrackLines(ITrackerOption option)
        {
            var xAxis = (this._getPlotView() as ICartesianPlotView)._xAxisView() as ILineAxisView;
            var trackers = new List<ITracker>();
            IRectangle? rect1 = null;
            IRectangle? rect2 = null;
            IRectangle? rect3 = null;
            IRectangle? rect4 = null;
            var highLowStart = this._getHighLowStart();
            // With both ticks, the open band is half the open-close gap tall: for open y 100 and
            // close y 140 it covers 100 to 120, and for close y 60 it covers 80 to 100. Without a
            // close tick it is _trackerLen tall.
            if (this._p3 != null)
            {
                var num2 = this._trackerLen;
                double num3 = this._p3.y;
                if (this._p6 != null)
                {
                    if (this._p6.y > this._p3.y)
                    {
                        num2 = Math.abs(this._p6.y - this._p3.y) / 2.0;
                    }
                    else
                    {
                        num3 = this._p6.y + Math.abs(this._p6.y - this._p3.y) / 2.0;
                        num2 = Math.abs(this._p6.y - this._p3.y) / 2.0;
                    }
                }
                rect1 = DrawingFactory.buildRectangle(this._p3.x, num3, this._getRectangle().width, num2);
                var p1 = DrawingFactory.buildPoint(dp.d(0), dp.d(0));
                var p2 = DrawingFactory.buildPoint(dp.d(0), dp.d(0));
                // With swapped axes the line is vertical at the band's right edge across the plot;
                // otherwise it is horizontal at the open y across the plot.
                if (this._getSwapAxes())
                {
                    var x = rect1.right;
                    p1 = DrawingFactory.buildPoint(x, xAxis._plotRect().top);
                    p2 = DrawingFactory.buildPoint(x, xAxis._plotRect().bottom);
                }
                else
                {
                    var y = this._p3.y;
                    p1 = DrawingFactory.buildPoint(xAxis._plotRect().left, y);
                    p2 = DrawingFactory.buildPoint(xAxis._plotRect().right, y);
                }
                trackers.push(new _CartesianTrackLine(option, p1, p2, rect1));
            }
            // The close band takes the other half of the gap: for open 100 and close 140 it starts
            // at the open band's bottom and covers 120 to 140, and for close 60 it covers 60 to
            // 80. It is right-aligned to _p6.x.
            if (this._p6 != null)
            {
                var num2 = this._trackerLen;
                double num3 = this._p6.y;
                if (this._p3 != null)
                {
                    if (this._p6.y > this._p3.y)
                    {
                        num3 = rect1.bottom;
                        num2 = Math.abs(this._p6.y - this._p3.y) / 2.0;
                    }
                    else
                    {
                        num2 = Math.abs(this._p6.y - this._p3.y) / 2.0;
                    }
                }
                rect4 = DrawingFactory.buildRectangle(this._p6.x - this._getRectangle().width, num3, this._getRectangle().width, num2);
                var p1 = DrawingFactory.buildPoint(dp.d(0), dp.d(0));
                var p2 = DrawingFactory.buildPoint(dp.d(0), dp.d(0));
                if (this._getSwapAxes())
                {
                    var x = rect4.right;
                    p1 = DrawingFactory.buildPoint(x, xAxis._plotRect().top);
                    p2 = DrawingFactory.buildPoint(x, xAxis._plotRect().bottom);
                }
                else
                {
                    var y = this._p6.y;
                    p1 = DrawingFactory.buildPoint(xAxis._plotRect().left, y);
                    p2 = DrawingFactory.buildPoint(xAxis._plotRect().right, y);
                }
                trackers.push(new _CartesianTrackLine(option, p1, p2, rect4));
            }
            // The bar-start band starts _trackerLen above the start y and reaches down to the top
            // of the open or close band, the higher one when both exist, or to the middle of the
            // bounding rectangle when neither does.
            if (highLowStart != null)
            {
                var y = this._getRectangle().top + this._getRectangle().height / 2.0;
                if (rect1 != null || rect4 != null)
                {
                    if (rect1 != null && rect4 != null)
                    {
                        y = Math.min(rect1.top, rect4.top);
                    }
                    else
                    {
                        y = rect1 != null ? rect1.top : rect4.top;
                    }
                }
                var height = Math.abs(highLowStart.y - this._trackerLen - y);
                rect3 = DrawingFactory.buildRectangle(this._getRectangle().left, highLowStart.y - this._trackerLen, this._getRectangle().width, height);
                IPoint p1;
                IPoint p2;
                // The double negation makes this branch the swapped-axes case, as in the other
                // trackers.
                if (!(!this._getSwapAxes()))
                {
                    var x = rect3.right;
                    p1 = DrawingFactory.buildPoint(x, xAxis._plotRect().top);
                    p2 = DrawingFactory.buildPoint(x, xAxis._plotRect().bottom);
                }
                else
                {
                    var y1 = highLowStart.y;
                    p1 = DrawingFactory.buildPoint(xAxis._plotRect().left, y1);
                    p2 = DrawingFactory.buildPoint(xAxis._plotRect().right, y1);
                }
                trackers.push(new _CartesianTrackLine(option, p1, p2, rect3));
            }
            // The bar-end band runs from the lower of the two band bottoms to the bounding
            // rectangle's bottom; for example, top 50, height 100 and a band bottom of 120 give
            // 120 to 150.
            if (this._p2 != null)
            {
                var num2 = this._getRectangle().top + this._getRectangle().height / 2.0;
                double num3 = rect1 == null ? 0 : rect1.bottom;
                double num4 = rect4 == null ? 0 : rect4.bottom;
                var num5 = Math.max(num3, num4);
                // A zero here means neither band exists, so the middle of the bounding rectangle
                // is used; a real band bottom of exactly 0 takes the same path.
                if (num5 == 0)
                    num5 = num2;
                var num6 = this._getRectangle().height - Math.abs(this._getRectangle().top - num5);
                rect2 = DrawingFactory.buildRectangle(this._getRectangle().left, num5, this._getRectangle().width, num6);
                IPoint p1;
                IPoint p2;
                if (this._getSwapAxes())
                {
                    var x = rect2.right;
                    p1 = DrawingFactory.buildPoint(x, xAxis._plotRect().top);
                    p2 = DrawingFactory.buildPoint(x, xAxis._plotRect().bottom);
                }
                else
                {
                    var y = this._p2.y;
                    p1 = DrawingFactory.buildPoint(xAxis._plotRect().left, y);
                    p2 = DrawingFactory.buildPoint(xAxis._plotRect().right, y);
                }
                trackers.push(new _CartesianTrackLine(option, p1, p2, rect2));
            }
            return trackers;
        }
        /// <summary>
        /// Builds one track line whose hover area is the bounding rectangle extended upward by
        /// _trackerLen.
        /// </summary>
        private ITracker _createTrackPoint(ITrackerOption option)
        {
            var xAxis = (this._getPlotView() as ICartesianPlotView)._xAxisView() as ILineAxisView;
            var rect = this._getRectangle().clone();
            rect.top = rect.top - this._trackerLen;
            rect.height = rect.height + this._trackerLen;
            var p1 = DrawingFactory.buildPoint(dp.d(0), dp.d(0));
            var p2 = DrawingFactory.buildPoint(dp.d(0), dp.d(0));
            // Without swapped axes the vertical line sits on the left edge when only open maps, on
            // the right edge when only close maps, and in the centre otherwise, so it lines up
            // with the one tick that is drawn.
            if (!this._getSwapAxes())
            {
                var direction = this._getValueDirection();
                var alignmentLine = rect.left + rect.width / 2.0;
                if (direction == XConstants.strYUp)
                    alignmentLine = rect.left;
                else if (direction == XConstants.strYDown)
                    alignmentLine = rect.left + rect.width;
                p1 = DrawingFactory.buildPoint(alignmentLine, xAxis._plotRect().top);
                p2 = DrawingFactory.buildPoint(alignmentLine, xAxis._plotRect().bottom);
            }
            else
            {
                var alignmentLine = rect.top + rect.height / 2.0;
                p1 = DrawingFactory.buildPoint(xAxis._plotRect().left, alignmentLine);
                p2 = DrawingFactory.buildPoint(xAxis._plotRect().right, alignmentLine);
            }
            return new _CartesianTrackLine(option, p1, p2, rect);
        }
        /// <summary>
        /// strYDown means only close maps to a position, strYUp means only open does, and
        /// strYChange covers both or neither.
        /// </summary>
        private string _getValueDirection()
        {
            var open = this._data._getOpen();
            var verticalAxis = ((this._getPlotView() as ICartesianPlotView)._verticalAxisView());
            var close = this._data._getClose();
            double? y = open != null && !Functions.isNaN(open) ? verticalAxis._scaleModel._value(open) : double.NaN;
            double? num1 = close != null && !Functions.isNaN(close) ? verticalAxis._scaleModel._value(close) : double.NaN;
            if (Functions.isNaN(y) && !Functions.isNaN(num1))
                return XConstants.strYDown;
            if (Functions.isNaN(num1) && !Functions.isNaN(y))
                return XConstants.strYUp;
            return XConstants.strYChange;
        }
        /// <summary>
        /// The bounding rectangle covers every non-null point and is left unchanged when there are
        /// none. All five hit rectangles are then cleared and rebuilt, so a missing point leaves
        /// its rectangle null.
        /// </summary>
        public void _refresh()
        {
            var xValues = new List<double?>() { this._p1?.x, this._p2?.x, this._p4?.x, this._p3?.x, this._p6?.x, this._p5?.x }.filter(p => p != null);
            var yValues = new List<double?>() { this._p1?.y, this._p2?.y, this._p4?.y, this._p3?.y, this._p6?.y, this._p5?.y }.filter(p => p.HasValue);
            if (xValues.Count > 0 && yValues.Count > 0)
            {
                var left = Math.min(xValues.ToArray());
                var top = Math.min(yValues.ToArray());
                var right = Math.max(xValues.ToArray());
                var bottom = Math.max(yValues.ToArray());
                this._setRectangle(DrawingFactory.buildRectangle(left, top, right - left, bottom - top));
            }
            this._itemMiddleRect = (IRectangle)null;
            this._upperCloseRect = (IRectangle)null;
            this._lowerOpenRect = (IRectangle)null;
            this._lowerCloseRect = (IRectangle)null;
            this._upperOpenRect = (IRectangle)null;
            var dbId1 = this._trackerLen;
            var p1 = this._getHighLowStart();
            var p2 = this._getHighLowEnd();
            var p3 = this._getOpenStart();
            var p4 = this._getOpenEnd();
            var p5 = this._getCloseStart();
            var p6 = this._getCloseEnd();
            if (p1 != null)
                this._itemMiddleRect = DrawingFactory.buildRectangle(p1.x - dbId1, p1.y - dbId1, dbId1 * 2.0, dbId1 * 2.0);
            if (p3 != null && p4 != null)
                this._lowerOpenRect = DrawingFactory.buildRectangle(p3.x, p3.y - dbId1 / 2.0, p4.x - p3.x, dbId1);
            // The close band is placed by _p6.y; layout gives _p5 and _p6 the same close y.
            if (p6 != null && p5 != null)
                this._lowerCloseRect = DrawingFactory.buildRectangle(p5.x, p6.y - dbId1 / 2.0, p6.x - p5.x, dbId1);
            if (p2 != null)
                this._upperCloseRect = DrawingFactory.buildRectangle(p2.x - dbId1, p2.y - dbId1, dbId1 * 2.0, dbId1 * 2.0);
            // Layout makes _p2.y the larger y, so the height is the bar length plus 2 ×
            // _trackerLen.
            if (p1 != null && p2 != null)
                this._upperOpenRect = DrawingFactory.buildRectangle(p1.x - dbId1, p1.y - dbId1, dbId1 * 2.0, p2.y - p1.y + dbId1 * 2.0);
        }

        /// <summary>
        /// Accumulates min and max x and y over the six points, skipping nulls, with the
        /// accumulators seeded from dp.d values rather than from the first point.
        /// </summary>
        public override IShape _shape()
        {
            List<IReadOnlyPoint> _v = new List<IReadOnlyPoint>();
            _v.push(this._getHighLowStart());
            _v.push(this._getHighLowEnd());
            _v.push(this._getOpenStart());
            _v.push(this._getOpenEnd());
            _v.push(this._getCloseStart());
            _v.push(this._getCloseEnd());
            var _v1 = _v;
            var dbId1 = dp.d(6);
            var num1 = dp.d(5);
            var dbId2 = dp.d(6);
            var num2 = dp.d(5);
            foreach (var dbId3 in _v1)
            {
                if (dbId3 != null)
                {
                    dbId1 = Math.min(dbId3.x, dbId1);
                    num1 = Math.max(dbId3.x, num1);
                    dbId2 = Math.min(dbId3.y, dbId2);
                    num2 = Math.max(dbId3.y, num2);
                }
            }

            // _RectangleShape gets the centre and the span; for example, x from 10 to 30 gives
            // centre 20 and width 20.
            return (IShape)new _RectangleShape((dbId1 + num1) / 2.0, (dbId2 + num2) / 2.0, num1 - dbId1, num2 - dbId2, dp.d(0));
        }
        /// <summary>
        /// The drawable pipeline comes from this view's own field, and every other interface name
        /// is handled by the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == XConstants.strDrawablePipeline)
            {
                return this._drawablePipeline;
            }
            else
                return base.queryInterface(name);
        }
        /// <summary>
        /// Tests the rectangles built by _refresh in the order bar-start square, open band, bar-end
        /// square, close band and whole bar. The first hit returns the dp.a(1) comparison and no
        /// hit returns the dp.a(0) comparison; before _refresh runs all of them are null, so
        /// nothing hits.
        /// </summary>
        public override bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            var upperOpenRect = this._itemMiddleRect;
            if (upperOpenRect != null && upperOpenRect.contains(point))
                return dp.a(1) != 0;
            var lowerOpenRect = this._lowerOpenRect;
            if (lowerOpenRect != null && lowerOpenRect.contains(point))
                return dp.a(1) != 0;
            var upperCloseRect = this._upperCloseRect;
            if (upperCloseRect != null && upperCloseRect.contains(point))
                return dp.a(1) != 0;
            var lowerCloseRect = this._lowerCloseRect;
            if (lowerCloseRect != null && lowerCloseRect.contains(point))
                return dp.a(1) != 0;
            var upperOpenRect1 = this._upperOpenRect;
            return upperOpenRect1 != null && upperOpenRect1.contains(point) ? dp.a(1) != 0 : dp.a(0) != 0;
        }
    }
}
