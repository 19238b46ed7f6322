/*
 * Lays out, draws and hit-tests one high-low-open-close stock mark: a vertical line through the
 * extreme pixel values, an open tick to its left and a close tick to its right. _layoutContent
 * maps the four data values through the axis scale models to six pixel points, then _refresh
 * derives the bounding rectangle and small hover rectangles from them. Drawing, hit testing,
 * _contains, adorners, _shape and trackers all read those same point fields and rectangles, so
 * layout has to run before any of them gives a useful answer. Update animation interpolates the
 * points between two cached snapshots.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HlocPointView<TOwnerView>:
        _BaseStockPointView<TOwnerView>,
        IHlocPointView,
        IGraphicsShapeView,
        IUpdateAnimationGraphicsShapeView,
        IAnimationGraphicsShapeView,
        IHlocGraphicsShape,
        IGraphicsShape1,
        IWithStyle,
        IWithClipping,
        IDisplayable
        where TOwnerView:class, ICartesianSeriesView,IWithDefinition<ICartesianPlotDefinition>
    {
        // hit-test part / position keys set and read only by this view
        private const string __OpenPosition = "__OpenPosition";
        /// <summary>
        /// Position key reported by _hitTest when the close tick is hit.
        /// </summary>
        private const string __StartPosition = "__StartPosition";
        private const string __TopPosition = "__TopPosition";
        private const string __BottomPosition = "__BottomPosition";
        /// <summary>
        /// Compared against the result of __getRectPosition when placing the vertical tracker line.
        /// </summary>
        private const string __RightTopPosition = "__RightTopPosition";
        private const string __LeftBottomPosition = "__LeftBottomPosition";
        private const string __lefttop = "__lefttop";
        private const string __rightbottom = "__rightbottom";
        private const string __ReturnDrawablePipeline = "__ReturnDrawablePipeline";

        /// <summary>
        /// 10 by 10 hover square centred on the top end of the vertical line, rebuilt by every
        /// _refresh and null while that end is absent.
        /// </summary>
        private IRectangle __highRect;

        /// <summary>
        /// 10 by 10 hover square centred on the bottom end of the vertical line.
        /// </summary>
        private IRectangle __lowRect;

        /// <summary>
        /// Hover strip over the open tick, spanning its length and half of _halfWidth above and
        /// below it.
        /// </summary>
        private IRectangle __openRect;

        /// <summary>
        /// Hover strip over the close tick, built the same way as the open strip.
        /// </summary>
        private IRectangle __closeRect;

        /// <summary>
        /// Pixel tolerance used throughout: end squares come out 10 wide, tick strips 5 high, and
        /// tracker rectangles are padded by 5.
        /// </summary>
        private readonly double _halfWidth = 5.0;

        /// <summary>
        /// Hover band around the whole vertical line, 10 pixels wide and 5 pixels longer at each
        /// end.
        /// </summary>
        private IRectangle _verticalLineRect;

        /// <summary>
        /// End of the vertical line at the smallest pixel y of the four values; __highLowEnd holds
        /// the largest.
        /// </summary>
        private IPoint __highLowStart;

        private IPoint __highLowEnd;

        /// <summary>
        /// Open tick runs from the left edge of the mark to its centre x, both at the open pixel y.
        /// </summary>
        private IPoint __openStart;

        private IPoint __openEnd;

        /// <summary>
        /// Close tick runs from the centre x to the right edge, both at the close pixel y.
        /// </summary>
        private IPoint __closeStart;

        private IPoint __closeEnd;

        /// <summary>
        /// All points stay null until _layoutContent or an update animation assigns them, so every
        /// consumer checks for null.
        /// </summary>
        public _HlocPointView(TOwnerView ownerView, IStockValuePointData data, int index) :
            base(ownerView, data, index)
        {
        }


        /// <summary>
        /// The view is its own graphics shape, so _draw reaches _drawShape through this interface.
        /// </summary>
        public IGraphicsShape1 _getGraphicsShape()
        {
            return this;
        }

        /// <summary>
        /// The six getters return the raw fields, which may be null; caches, adorners, hit tests
        /// and trackers all read through them.
        /// </summary>
        public IReadOnlyPoint _getHighLowStart()
        {
            return this.__highLowStart;
        }

        public IReadOnlyPoint _getHighLowEnd()
        {
            return this.__highLowEnd;
        }

        public IReadOnlyPoint _getOpenStart()
        {
            return this.__openStart;
        }

        public IReadOnlyPoint _getOpenEnd()
        {
            return this.__openEnd;
        }

        public IReadOnlyPoint _getCloseStart()
        {
            return this.__closeStart;
        }

        public IReadOnlyPoint _getCloseEnd()
        {
            return this.__closeEnd;
        }

        /// <summary>
        /// The computed style is taken first and the per-data-point external style is applied on
        /// top of it, so point-level settings take precedence.
        /// </summary>
        public IStyle _getStyle(IRenderContext context)
        {
            IStyle style = _calculateStyle(context);
            _applyDataPointExternalStyle(style);
            return style;
        }

        public IRegion _getClippingRegion()
        {
            return this._getClipping();
        }

        /// <summary>
        /// Drawing is bracketed by beginTransform and restoreTransform, and the style is cleared
        /// before it is applied. Each of the three segments is drawn only when both of its ends
        /// exist, so a point with a missing open or close still draws its remaining parts.
        /// </summary>
        public void _drawShape(IRender render, IRenderContext context)
        {
            render.beginTransform();
            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, _getStyle(context));

            if (this.__highLowStart != null && this.__highLowEnd != null)
            {
                render.drawLine(this.__highLowStart.x, this.__highLowStart.y, this.__highLowEnd.x, this.__highLowEnd.y, null, null);
            }

            if (this.__openStart != null && this.__openEnd != null)
            {
                render.drawLine(this.__openStart.x, this.__openStart.y, this.__openEnd.x, this.__openEnd.y, null, null);
                //开盘线
            }
            if (this.__closeStart != null && this.__closeEnd != null)
            {
                //收盘线
                render.drawLine(this.__closeStart.x, this.__closeStart.y, this.__closeEnd.x, this.__closeEnd.y, null, null);
            }
            render.restoreTransform();
        }

        /// <summary>
        /// Snapshot of the current points, used as the from and to states of an update animation.
        /// </summary>
        public IAnimationViewCache _getCache()
        {
            return new _HlocPointAnimationViewCache(this);
        }

        /// <summary>
        /// Each pair of points is interpolated only when both caches hold both of its ends;
        /// otherwise the field keeps its current value. _afterShapeChanged runs whenever both
        /// caches are HLOC caches, but _refresh is not called here, so the hover rectangles keep
        /// the values from the last layout.
        /// </summary>
        public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale)
        {
            if (from != null && to != null && from is IHlocPointAnimationViewCache fromCache && to is IHlocPointAnimationViewCache toCache)
            {
                if (fromCache._getHighLowStart() != null && fromCache._getHighLowEnd() != null && toCache._getHighLowStart() != null && toCache._getHighLowEnd() != null)
                {
                    this.__highLowStart = InterpolationHelper.InterpolatePoint(fromCache._getHighLowStart(), toCache._getHighLowStart(), scale);
                    this.__highLowEnd = InterpolationHelper.InterpolatePoint(fromCache._getHighLowEnd(), toCache._getHighLowEnd(), scale);
                }


                if (fromCache._getOpenStart() != null && fromCache._getOpenEnd() != null && toCache._getOpenStart() != null && toCache._getOpenEnd() != null)
                {
                    this.__openStart = InterpolationHelper.InterpolatePoint(fromCache._getOpenStart(), toCache._getOpenStart(), scale);
                    this.__openEnd = InterpolationHelper.InterpolatePoint(fromCache._getOpenEnd(), toCache._getOpenEnd(), scale);
                }

                if (fromCache._getCloseStart() != null && fromCache._getCloseEnd() != null && toCache._getCloseStart() != null && toCache._getCloseEnd() != null)
                {
                    this.__closeStart = InterpolationHelper.InterpolatePoint(fromCache._getCloseStart(), toCache._getCloseStart(), scale);
                    this.__closeEnd = InterpolationHelper.InterpolatePoint(fromCache._getCloseEnd(), toCache._getCloseEnd(), scale);
                }
                _afterShapeChanged();
            }
        }

        /// <summary>
        /// Yields null when the plot view is not an HLOC plot view; _layoutContent dereferences the
        /// result without a check.
        /// </summary>
        protected IHlocPlotView _hlocPlotView()=>this._getPlotView() as IHlocPlotView;

        public override void _draw(IRender render, IRenderContext context)
        {
            var shape = _getGraphicsShape();
            shape._drawShape(render, context);
        }

        /// <summary>
        /// Returns null at once for a different z level. After that the tick strips win over the
        /// end squares, the end squares win over the vertical band, and when nothing matches the
        /// call falls through to the base class.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            string position = null;
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            var lowRect = this.__lowRect;
            var highRect = this.__highRect;
            var openRect = this.__openRect;
            var closeRect = this.__closeRect;
            var verticalRect = this._verticalLineRect;

            IRectangle hitRect = null;
            IRectangle tickRect = null;

            // When the line is short, both end squares can contain the point, so the nearer end
            // wins. For example, with the top end at y 100, the bottom end at y 106 and the point
            // at y 104, the distances are 4 and 2, so the low square is picked.
            if (highRect != null && lowRect != null && highRect.contains(point) && lowRect.contains(point))
            {

                var hightDistance = this.calcDistance(point, this._getHighLowStart());
                var lowDistance = this.calcDistance(point, this._getHighLowEnd());
                hitRect = (hightDistance <= lowDistance) ? highRect : lowRect;
            }
            else if (highRect != null && highRect.contains(point))
            {
                hitRect = highRect;
            }
            else if (lowRect != null && lowRect.contains(point))
            {
                hitRect = lowRect;
            }

            // The open strip is tested before the close strip, so it wins where the two overlap.
            if (openRect != null && openRect.contains(point))
            {
                tickRect = openRect;
            }
            else if (closeRect != null && closeRect.contains(point))
            {
                tickRect = closeRect;
            }

            IHitTestResult hitResult = null;
            if (tickRect != null)
            {
                // An open tick hit reports __OpenPosition and a close tick hit reports
                // __StartPosition; an end-square hit reports top or bottom.
                position = tickRect == openRect ? __OpenPosition : __StartPosition;
                hitResult = this._createPointHitTestResult(point, position);
            }
            else if (hitRect != null)
            {
                position = hitRect == highRect ? __TopPosition : __BottomPosition;
                hitResult = this._createPointHitTestResult(point, position);
            }
            else if (verticalRect != null && verticalRect.contains(point))
            {
                // A hit on the line body carries no position key.
                hitResult = _createPointHitTestResult(point, null);
            }

            if (hitResult != null)
            {
                if (prediction != null)
                {
                    // A result rejected by the prediction returns null and does not fall back to
                    // the base hit test.
                    if (!prediction.predicate(hitResult))
                    {
                        return null;
                    }
                }
                return (hitResult);
            }
            
            return base._hitTest(point, currentZLevel, prediction);
        }

        /// <summary>
        /// Euclidean distance between two points; (0,0) and (3,4) give 5.
        /// </summary>
        double calcDistance(IReadOnlyPoint a, IReadOnlyPoint b)
        {
            var dx = b.x - a.x;
            var dy = b.y - a.y;
            return Math.sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Adorner points are added in the order top end, open tick's left end, close tick's right
        /// end, bottom end, skipping any that are null, so the list holds between zero and four
        /// copies.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            List<IPoint> points = new List<IPoint>();
            if (this._getHighLowStart() != null)
            {
                points.push(_DrawingUtility._buildPointFromReadOnlyPoint(this._getHighLowStart()));
            }
            if (this._getOpenStart() != null)
            {
                points.push(_DrawingUtility._buildPointFromReadOnlyPoint(this._getOpenStart()));
            }
            if (this._getCloseEnd() != null)
            {
                points.push(_DrawingUtility._buildPointFromReadOnlyPoint(this._getCloseEnd()));
            }
            if (this._getHighLowEnd() != null)
            {
                points.push(_DrawingUtility._buildPointFromReadOnlyPoint(this._getHighLowEnd()));
            }

            return points;
        }

        /// <summary>
        /// Returns null when the point has no data label configured.
        /// </summary>
        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            var dataLabel = this._dataLabel();
            if (dataLabel != null)
            {
                return new _HlocPointDataLabelView<_HlocPointView<TOwnerView>, IPlotConfigTextOption>(this, dataLabel, option);
            }
            return null;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            var high = _data._getHigh();
            var low = _data._getLow();
            var open = _data._getOpen();
            var close = _data._getClose();

            var plotView = _hlocPlotView();
            // Uses the smallest spacing between dimension values as the slot width in data units,
            // falling back to 1.0 when there is none.
            var closestPointDistance = plotView._minDistanceInDimensionValues() != null ? (double)plotView._minDistanceInDimensionValues() : 1.0;
           
            var xAxisView= plotView._xAxisView();
            var yAxisView= plotView._yAxisView();
            var xScaleValue = this._getCartesianGroupView()._getXScaleValue(this);
            // Without an x scale value the method returns before assigning any points, so earlier
            // points and rectangles remain and the view is not added to _visualViews.
            if (xScaleValue == null)
            {
                return;
            }

            // The mark is centred on the x value and spans spacing times width percentage. For
            // example, x 10, spacing 2 and percentage 0.6 give data edges 9.4 and 10.6.
            var left = (double)xScaleValue - 0.5 * closestPointDistance * plotView._getStockShapeWidthPercentage();

            double pixelLeft;
            double pixelRight;
            double pixelHigh;
            double pixelLow;
            double pixelOpen;
            double pixelClose;
            double x;

            var right = left + closestPointDistance * plotView._getStockShapeWidthPercentage();
            var leftValue = xAxisView._scaleModel._value(left);
            var rightValue = xAxisView._scaleModel._value(right);
            // A failed pixel conversion of either edge also ends layout early without touching the
            // fields.
            if (leftValue == null || rightValue == null || Functions.isNaN(leftValue) || Functions.isNaN(rightValue))
                return;

            pixelLeft = (double)leftValue;
            pixelRight = (double)rightValue;

            x = (pixelLeft + pixelRight) / 2.0;
            
            // Each value is mapped on the y axis, and a null mapping becomes NaN so that the
            // filter below drops it.
            pixelHigh = yAxisView._scaleModel._value(high) != null ? (double)yAxisView._scaleModel._value(high) : double.NaN;
            pixelLow = yAxisView._scaleModel._value(low) != null ? (double)yAxisView._scaleModel._value(low) : double.NaN;
            pixelOpen = yAxisView._scaleModel._value(open) != null ? (double)yAxisView._scaleModel._value(open) : double.NaN;
            pixelClose = yAxisView._scaleModel._value(close) != null ? (double)yAxisView._scaleModel._value(close) : double.NaN;

            var tempList = new List<double> { pixelHigh, pixelLow, pixelOpen, pixelClose };
            tempList = tempList.filter(obj => !Functions.isNaN(obj));

            // The smallest pixel y becomes the line start and the largest becomes the line end, so
            // the line covers every value present even when high is missing. For example, high 50,
            // low 200, open 80 and close 120 give a line from 50 to 200; without high, it starts
            // at 80.
            var maxPixelHigh = tempList.Count > 0 ? Math.min(tempList.ToArray()) : double.NaN;
            var minPixelLow = tempList.Count > 0 ? Math.max(tempList.ToArray()) : double.NaN;

            // A NaN result leaves the previous field value in place rather than clearing it.
            if (!Functions.isNaN(x) && !Functions.isNaN(maxPixelHigh))
            {
                this.__highLowStart = DrawingFactory.buildPoint(x, maxPixelHigh);
            }

            if (!Functions.isNaN(x) && !Functions.isNaN(minPixelLow))
            {
                this.__highLowEnd = DrawingFactory.buildPoint(x, minPixelLow);
            }

            // With pixel edges 100 and 140 the centre is 120, so the open tick runs from 100 to
            // 120 and the close tick from 120 to 140. Math.abs keeps the tick length positive on a
            // reversed axis.
            if (!Functions.isNaN(x) && !Functions.isNaN(pixelOpen))
            {
                if (!Functions.isNaN(pixelOpen))
                {
                    //开盘线半径
                    this.__openStart = DrawingFactory.buildPoint(x - Math.abs(pixelRight - pixelLeft) / 2.0, pixelOpen);
                    this.__openEnd = DrawingFactory.buildPoint(x, pixelOpen);
                }
            }

            if (!Functions.isNaN(x) && !Functions.isNaN(pixelClose))
            {
                if (!Functions.isNaN(pixelRight) && !Functions.isNaN(pixelLeft))
                {
                    //收盘线半径
                    this.__closeStart = DrawingFactory.buildPoint(x, pixelClose);
                    this.__closeEnd = DrawingFactory.buildPoint(x + Math.abs(pixelRight - pixelLeft) / 2.0, pixelClose);
                }
            }
            // The hover rectangles are rebuilt from the new points before the view is added to the
            // plot's visual views.
            this._afterShapeChanged();
            this._refresh();

            plotView._visualViews.push(this);
        }

        /// <summary>
        /// Returns an empty list when no trackers are configured; null options and options that
        /// yield nothing are skipped, and all other results are appended in option order.
        /// </summary>
        public override List<ITracker> _tracker()
        {
            var trackerOptions = this._getPlotDefinition()._plotConfigOption.trackers;

            var trackers = new List<ITracker>();
            if (trackerOptions == null || trackerOptions.Count == 0)
            {
                return trackers;
            }

            foreach (var item in trackerOptions)
            {
                if (item == null)
                {
                    continue;
                }
                var temp = this.calcByTrackOptionRatioTypeAndTrackerType(item);
                if (temp != null && temp.Count > 0)
                {
                    temp.forEach(obj =>
                    {
                        trackers.push(obj);
                    });
                }
            }
            return trackers;
        }
        /// <summary>
        /// 返回追踪器的步骤：首先判断当前坐标轴是否是线性坐标轴，如果是则继续判断追踪器类型:如果是Line，则返回calcLowLineTrackerLocation,
        /// 如果是Band，则返回calcHighLineTrackerLocation
        /// </summary>
        private List<ITracker> calcByTrackOptionRatioTypeAndTrackerType(GrapeCity.DataVisualization.Options.ITrackerOption a)
        {
            // Trackers are produced only for a line x axis. CrossY gives the horizontal guide
            // lines, CrossX gives a single vertical line, and every other case returns null.
            var xAxisView = (this._getPlotView() as ICartesianPlotView)._xAxisView();
            if (xAxisView is ILineAxisView)
            {
                switch (a.type)
                {
                    case TrackerType.CrossY:
                        return this.calcLowLineTrackerLocation(a);
                    case TrackerType.CrossX:
                        return new List<ITracker> { this.calcHighLineTrackerLocation(a) };
                    default:
                        break;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds up to four guide lines, at open, close, the top end and the bottom end, each
        /// paired with a hover rectangle. The open and close rectangles split the gap between the
        /// two ticks at its midpoint.
        /// </summary>
        private List<ITracker> calcLowLineTrackerLocation(GrapeCity.DataVisualization.Options.ITrackerOption a)
        {
            var parentView = (this._getPlotView() as ICartesianPlotView)._xAxisView() as ILineAxisView;
            var trackerResult = new List<ITracker>();

            IRectangle lowRect = null;
            IRectangle highRect = null;
            IRectangle openRect = null;
            IRectangle closeRect = null;
            
            // calculate the open low 
            var highLowStartPoint = this._getHighLowStart();
            // With open at y 100 and close at y 140, the open rectangle covers 100 to 120. With
            // close at y 60 instead, its top moves to the midpoint 80 and it covers 80 to 100.
            // Without a close tick it is _halfWidth high.
            if (this.__openStart != null)
            {
                double openLineHeight = this._halfWidth;
                double openTop = this.__openStart.y;

                if (this.__closeEnd != null)
                {
                    if (this.__closeEnd.y > this.__openStart.y)
                    {
                        openLineHeight = Math.abs(this.__closeEnd.y - this.__openStart.y) / 2.0;
                    }
                    else
                    {
                        openTop = this.__closeEnd.y + Math.abs(this.__closeEnd.y - this.__openStart.y) / 2.0;
                        openLineHeight = Math.abs(this.__closeEnd.y - this.__openStart.y) / 2.0;
                    }
                }

                openRect = DrawingFactory.buildRectangle(this.__openStart.x, openTop, this._getRectangle().width, openLineHeight);
                IPoint openStart = DrawingFactory.buildPoint(0.0, 0.0);
                IPoint openEnd = DrawingFactory.buildPoint(0.0, 0.0);
                // With swapped axes the guide is vertical at the rectangle's right edge; otherwise
                // it is horizontal across the plot at the tick's y.
                if (this._getSwapAxes())
                {
                    var left = openRect.right;
                    openStart = DrawingFactory.buildPoint(left, parentView._plotRect().top);
                    openEnd = DrawingFactory.buildPoint(left, parentView._plotRect().bottom);
                }
                else
                {
                    var top = this.__openStart.y;
                    openStart = DrawingFactory.buildPoint(parentView._plotRect().left, top);
                    openEnd = DrawingFactory.buildPoint(parentView._plotRect().right, top);
                }
                trackerResult.push(new _CartesianTrackLine(a, openStart, openEnd, openRect));
            }

            if (this.__closeEnd != null)
            {
                double closeLineHeight = this._halfWidth;
                double closeTop = this.__closeEnd.y;
                if (this.__openStart != null)
                {
                    // Continuing the example, close at 140 makes the close rectangle start at the
                    // open rectangle's bottom, 120, and reach 140. Close at 60 gives 60 to 80.
                    if (this.__closeEnd.y > this.__openStart.y)
                    {
                        closeTop = openRect.bottom;
                        closeLineHeight = Math.abs(this.__closeEnd.y - this.__openStart.y) / 2.0;
                    }
                    else
                    {
                        closeLineHeight = Math.abs(this.__closeEnd.y - this.__openStart.y) / 2.0;
                    }
                }

                // The close rectangle uses the full mark width but ends at the close tick's right
                // end.
                closeRect = DrawingFactory.buildRectangle(this.__closeEnd.x - this._getRectangle().width, closeTop, this._getRectangle().width, closeLineHeight);
                IPoint closeStart = DrawingFactory.buildPoint(0.0, 0.0);
                IPoint closeEnd = DrawingFactory.buildPoint(0.0, 0.0);
                if (this._getSwapAxes())
                {
                    var left = closeRect.right;
                    closeStart = DrawingFactory.buildPoint(left, parentView._plotRect().top);
                    closeEnd = DrawingFactory.buildPoint(left, parentView._plotRect().bottom);
                }
                else
                {
                    var top = this.__closeEnd.y;
                    closeStart = DrawingFactory.buildPoint(parentView._plotRect().left, top);
                    closeEnd = DrawingFactory.buildPoint(parentView._plotRect().right, top);
                }
                trackerResult.push(new _CartesianTrackLine(a, closeStart, closeEnd, closeRect));
            }

            // The top-end rectangle runs from 5 pixels above the line start down to the highest
            // tick rectangle, or to the mark's vertical centre when there are none. For example,
            // start 50 and open top 100 give top 45 and height 55.
            if (highLowStartPoint != null)
            {
                var lowLineTop = this._getRectangle().top + this._getRectangle().height / 2.0;
                if (openRect != null && closeRect != null)
                {
                    lowLineTop = Math.min(openRect.top, closeRect.top);
                }
                else if (openRect != null)
                {
                    lowLineTop = openRect.top;
                }
                else if (closeRect != null)
                {
                    lowLineTop = closeRect.top;
                }
                var lowLineHeight = Math.abs(highLowStartPoint.y - this._halfWidth - lowLineTop);

                lowRect = DrawingFactory.buildRectangle(this._getRectangle().left, highLowStartPoint.y - this._halfWidth, this._getRectangle().width, lowLineHeight);
                IPoint locationTwo, locationFiftyFour;
                if (this._getSwapAxes())
                {
                    var left = lowRect.right;
                    locationTwo = DrawingFactory.buildPoint(left, parentView._plotRect().top);
                    locationFiftyFour = DrawingFactory.buildPoint(left, parentView._plotRect().bottom);
                }
                else
                {
                    var top = highLowStartPoint.y;
                    locationTwo = DrawingFactory.buildPoint(parentView._plotRect().left, top);
                    locationFiftyFour = DrawingFactory.buildPoint(parentView._plotRect().right, top);
                }
                trackerResult.push(new _CartesianTrackLine(a, locationTwo, locationFiftyFour, lowRect));
            }

            if (this.__highLowEnd != null)
            {
                var highLineTop = this._getRectangle().top + this._getRectangle().height / 2.0;

                // The bottom-end rectangle starts at the lower of the two tick rectangle bottoms;
                // 0.0 marks that neither exists, and the mark's vertical centre is used instead.
                var rcb = closeRect != null ? closeRect.bottom : 0.0;
                var rob = openRect != null ? openRect.bottom : 0.0;
                var cob = Math.max(rob, rcb);
                if (cob == 0.0)
                {
                    cob = highLineTop;
                }
                // Its height reaches the mark's bottom. For example, a mark with top 50 and height
                // 150 and a start at 140 gives a height of 150 - 90 = 60, covering 140 to 200.
                var highLineHeight = this._getRectangle().height - Math.abs(this._getRectangle().top - cob);
                highRect = DrawingFactory.buildRectangle(this._getRectangle().left, cob, this._getRectangle().width, highLineHeight);
                IPoint hightLineTwo, hightLineFiftyFour;
                if (this._getSwapAxes())
                {
                    var left = highRect.right;
                    hightLineTwo = DrawingFactory.buildPoint(left, parentView._plotRect().top);
                    hightLineFiftyFour = DrawingFactory.buildPoint(left, parentView._plotRect().bottom);
                }
                else
                {
                    var top = this.__highLowEnd.y;
                    hightLineTwo = DrawingFactory.buildPoint(parentView._plotRect().left, top);
                    hightLineFiftyFour = DrawingFactory.buildPoint(parentView._plotRect().right, top);
                }
                trackerResult.push(new _CartesianTrackLine(a, hightLineTwo, hightLineFiftyFour, highRect));
            }
            return trackerResult;
        }

        /// <summary>
        /// Builds one guide line from a copy of the mark's bounding rectangle, raised 5 pixels at
        /// the top while its bottom stays put.
        /// </summary>
        private ITracker calcHighLineTrackerLocation(GrapeCity.DataVisualization.Options.ITrackerOption a)
        {
            var parentView = (this._getPlotView() as ICartesianPlotView)._xAxisView() as ILineAxisView;

            //当前数柱的矩形区域
            var tempRect = this._getRectangle().clone();
            IPoint startPoint, endPoint;
            double pixelTop;
            tempRect.top -= this._halfWidth;
            tempRect.height += this._halfWidth;

            if (!this._getSwapAxes())
            {
                var position = this.__getRectPosition();
                // Without swapped axes the line is vertical and starts at the rectangle's
                // horizontal centre, moving to an edge only for the two tested position keys.
                var left = tempRect.left + (tempRect.width / 2.0);
                if (position == __RightTopPosition)
                {
                    left = tempRect.left;
                }
                else if (position == __LeftBottomPosition)
                {
                    left = tempRect.left + tempRect.width;
                }

                startPoint = DrawingFactory.buildPoint(left, parentView._plotRect().top);
                endPoint = DrawingFactory.buildPoint(left, parentView._plotRect().bottom);
            }
            else
            {
                // With swapped axes the line is horizontal at the vertical centre of the padded
                // rectangle.
                pixelTop = tempRect.top + tempRect.height / 2.0;
                startPoint = DrawingFactory.buildPoint(parentView._plotRect().left, pixelTop);
                endPoint = DrawingFactory.buildPoint(parentView._plotRect().right, pixelTop);
            }
            return new _CartesianTrackLine(a, startPoint, endPoint, tempRect);
        }
        //通过开盘值和收盘值来获取当前的显示位置，高值（左上）还是低值（右下）。
        private string __getRectPosition()
        {
            // Open and close are mapped on the vertical axis. The result is __rightbottom only
            // when close has no pixel value and open does; every other case gives __lefttop.
            var open = _data._getOpen();
            var close = _data._getClose();
            IAxisView _axisView = ((this._getPlotView() as ICartesianPlotView)._verticalAxisView());
            string content;
            Func<double?> getParam1 = () =>
            {//获取开盘值坐标值
                // A null or NaN value maps to NaN, so the checks below treat it as missing.
                if (open != null && !Functions.isNaN(open))
                {
                    return _axisView._scaleModel._value(open);
                }
                else
                {
                    return double.NaN;
                }
            };

            Func<double?> getParam2 = () =>
            {//获取收盘值坐标值
                if (close != null && !Functions.isNaN(close))
                {
                    return _axisView._scaleModel._value(close);
                }
                else
                {
                    return double.NaN;
                }
            };

            var openPixel = getParam1();
            var closePixel = getParam2();

            if (Functions.isNaN(openPixel) && !Functions.isNaN(closePixel))
            {
                content = __lefttop;
                return content;
            }
            else if (Functions.isNaN(closePixel) && !Functions.isNaN(openPixel))
            {
                content = __rightbottom;
                return content;
            }
            return __lefttop;
        }


        /// <summary>
        /// 这个方法是 创建每个柱子（展示条）的整体矩形和 高低点、开盘、收盘及竖线的矩形并设置给字段，作为鼠标的区域范围！
        /// </summary>
        public void _refresh()
        {
            // The bounding rectangle covers every point that is present; absent points become null
            // and are filtered out. When none are present, the previous rectangle is kept.
            var xList = new List<double?>(){
                (__highLowStart == null) ? default(double?) : __highLowStart.x,
                (__highLowEnd == null) ? default(double?) : __highLowEnd.x,
                (__closeEnd == null) ? default(double?) : __closeEnd.x,
                (__openStart == null) ? default(double?) : __openStart.x,
                (__closeStart == null) ? default(double?) : __closeStart.x,
                (__openEnd == null) ? default(double?) : __openEnd.x
            };
            var yList = new List<double?>(){
                (__highLowStart == null) ? default(double?) : __highLowStart.y,
                (__highLowEnd == null) ? default(double?) : __highLowEnd.y,
                (__closeEnd == null) ? default(double?) : __closeEnd.y,
                (__openStart == null) ? default(double?) : __openStart.y,
                (__closeStart == null) ? default(double?) : __closeStart.y,
                (__openEnd == null) ? default(double?) : __openEnd.y
            };

            var newValiableOne = xList.filter(obj => obj != default(double?));
            var newValiableTwo = yList.filter(obj => obj != default(double?));

            if (newValiableOne.Count > 0 && newValiableTwo.Count > 0)
            {

                var left = Math.min(newValiableOne.ToArray());
                var top = Math.min(newValiableTwo.ToArray());
                var right = Math.max(newValiableOne.ToArray());
                var bottom = Math.max(newValiableTwo.ToArray());
                
                this._setRectangle(DrawingFactory.buildRectangle(left, top, right - left, bottom - top));
            }
            // All hover rectangles are reset before they are rebuilt, so a rectangle whose point
            // has disappeared does not linger.
            this.__highRect = null;
            this.__closeRect = null;
            this.__openRect = null;
            this.__lowRect = null;
            this._verticalLineRect = null;

            var markerEndPoint = _getCloseEnd();

            if (this.__highLowStart != null)
            {
                this.__highRect = DrawingFactory.buildRectangle(this.__highLowStart.x - _halfWidth, this.__highLowStart.y - _halfWidth, this._halfWidth * 2, this._halfWidth * 2);
            }


            if (_getOpenStart() != null && _getOpenEnd() != null)
            {
                // The open strip spans from the tick's left end to its right end and is centred
                // vertically, 2.5 pixels either side.
                this.__openRect = DrawingFactory.buildRectangle(_getOpenStart().x, _getOpenStart().y - _halfWidth / 2, _getOpenEnd().x - _getOpenStart().x, this._halfWidth); //开盘rect
            }

            if (_getCloseStart() != null && markerEndPoint != null)
            {
                //收盘rect
                this.__closeRect = DrawingFactory.buildRectangle(this._getCloseStart().x, markerEndPoint.y - this._halfWidth / 2, this._getCloseEnd().x - this._getCloseStart().x, this._halfWidth);
            }

            if (_getHighLowEnd() != null)
            {
                this.__lowRect = DrawingFactory.buildRectangle(this._getHighLowEnd().x - _halfWidth, this._getHighLowEnd().y - _halfWidth, this._halfWidth * 2, this._halfWidth * 2);
            }

            if (this.__highLowStart != null && this.__highLowEnd != null)
            {
                // The band height is the line length plus 10. For example, start 50 and end 200
                // give top 45 and height 160. Layout always puts the start above the end.
                this._verticalLineRect = DrawingFactory.buildRectangle(this.__highLowStart.x - _halfWidth, this.__highLowStart.y - _halfWidth, this._halfWidth * 2, this.__highLowEnd.y - this.__highLowStart.y + this._halfWidth * 2);
            }
        }


        /// <summary>
        /// Takes the extents of the non-null points and passes their midpoint, width and height to
        /// a rectangle shape.
        /// </summary>
        public override IShape _shape()
        {
            var points = new List<IReadOnlyPoint>();
            points.Add(this._getHighLowStart());
            points.Add(this._getHighLowEnd());
            points.Add(this._getOpenStart());
            points.Add(this._getOpenEnd());
            points.Add(this._getCloseStart());
            points.Add(this._getCloseEnd());

            var left = double.MaxValue;
            var right = double.MinValue;
            var top = double.MaxValue;
            var bottom = double.MinValue;
            foreach (var point in points)
            {
                if (point != null)
                {
                    left = Math.min(point.x, left);
                    right = Math.max(point.x, right);
                    top = Math.min(point.y, top);
                    bottom = Math.max(point.y, bottom);
                }
            }
            return new _RectangleShape((left + right) / 2.0, (top + bottom) / 2.0, right - left, bottom - top, 0.0);
        }

        public override IQueryInterface queryInterface(string name)
        {
            // The private key exposes the drawable pipeline; every other name is resolved by the
            // base class.
            if (name == __ReturnDrawablePipeline)
            {
                return this._drawablePipeline;
            }
            return base.queryInterface(name);
        }

        public bool _contains(IPoint point)
        {
            return this._contains(point.x, point.y);
        }

        /// <summary>
        /// True when the point lies in any of the five hover rectangles. Unlike _hitTest, it
        /// ignores z level and priority, and it returns false before the first _refresh has built
        /// any rectangles.
        /// </summary>
        public override bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            var lowRect = this.__lowRect;
            if (lowRect != null)
            {
                if (lowRect.contains(point))
                {
                    return true;
                }
            }
            var openRect = this.__openRect;
            if (openRect != null)
            {
                if (openRect.contains(point))
                {
                    return true;
                }
            }

            var closeRect = this.__closeRect;
            if (closeRect != null)
            {
                if (closeRect.contains(point))
                {
                    return true;
                }
            }

            var highRect = this.__highRect;
            if (highRect != null)
            {
                if (highRect.contains(point))
                {
                    return true;
                }
            }
            var verticalLineRect = this._verticalLineRect;
            if (verticalLineRect != null)
            {
                if (verticalLineRect.contains(point))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
