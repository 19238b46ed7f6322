/*
 * Holds the state of one bar point in a cartesian chart, derived from its displayed value, and
 * turns it into style, trackers, hit results and axis domains. The y domain runs from the point's
 * base to its value. The base is the previous stacked value, or the plot's baseline when that is
 * missing. A point whose value lies below that base counts as "alternate": it takes the alternate
 * style and puts its tracker line on the opposite edge of its rectangle. The x domain places the
 * bar inside its category cluster from the cluster count and the bar's index. Drawing and the
 * first hit check both go through the shared displayable pipeline.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    //这个View表示一个数据点分析出来的数据
    public abstract class _BaseBarCartesianPointView<TDataModel> : _BaseCartesianPointView<ICartesianSeriesView, TDataModel>, IDisplayable, IBarCartesianPointView, IWithDataPointStyleOption
        where TDataModel : ICartesianPointData
    {
        /// <summary>
        /// Exposed by name through queryInterface, tested first in _hitTest, and flushed in
        /// _drawView to render the point.
        /// </summary>
        private readonly DisplayablePipeLine displayablePipeLine;//渲染管线

        /// <summary>
        /// Only the exact name "displayablePipeLine" returns the pipeline; every other name falls
        /// through to the base lookup.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "displayablePipeLine")
            {
                return displayablePipeLine;
            }
            return base.queryInterface(name);
        }
        public bool _isAlternate()
        {
            // With no display value, or no value inside it, the point is never alternate.
            var displayVal = _getDisplayValue();
            if (displayVal != null)
            {
                var absoluteValue = displayVal.value;
                var baseLineValue = displayVal.previous;
                // A missing previous value means the point is not stacked on another one, so the
                // plot baseline becomes the reference. For example, value 3 with no previous value
                // and baseline 5 gives 3 < 5, so the point is alternate.
                if (!baseLineValue.HasValue)
                {
                    //Brush,Ploygon
                    var plotView = (_getPlotView() as IBarCartesianPlotView);
                    baseLineValue = plotView._getBaseLineValue();
                }
                if (absoluteValue.HasValue)
                {
                    // This is a lifted nullable comparison, so if the baseline is also null the
                    // result is false.
                    if (absoluteValue < baseLineValue)
                        return true;
                }
            }

            return false;
        }
        private IDataPointStyleOption _getBarStyleOption()
        {
            // altStyle is used only when it is configured and the point is alternate; in every
            // other case the normal style applies.
            if (_getDefinition()._plotConfigOption.altStyle != null)
            {
                if (_isAlternate())
                {
                    return _getDefinition()._plotConfigOption.altStyle;
                }
            }
            return _getDefinition()._plotConfigOption.style;
        }
        protected override _DataPointStyleOptionModel _createStyleModel()
        {
            // The model is built from whichever style _getBarStyleOption picked, so alternate
            // points start from altStyle.
            var self = new _DataPointStyleOptionModel(_getBarStyleOption());

            // This repeats the same two conditions as _getBarStyleOption, so the clearing happens
            // only when the model was built from altStyle.
            if (_isAlternate())
            {
                if (_getDefinition()._plotConfigOption.altStyle !=  null)
                {
                    
                    // The background and quadrangle entries taken from altStyle are dropped before
                    // the series style is merged in.
                    self.backgroundStyle = null;
                    self.quadrangleStyle = null;
                }
            }

            _DataPointStyleOptionExtension._mergeToInternalDataPointStyleOption(self, _getCartesianSeriesView()._seriesStyle());

            return self;
        }
        /// <summary>
        /// The base point draws nothing here; the actual rendering in this class goes through
        /// _drawView and the pipeline.
        /// </summary>
        public virtual void _draw(IRender render, IRenderContext context)
        {
        }

        //hit point
        public virtual bool _contains(IPoint point)
        {
            // The base point reports no hit; subclasses that know their shape override this.
            return false;
        }

        public override List<ITracker> _tracker()
        {
            // The tracker options come from the plot configuration, so every point of the plot
            // shares the same list.
            List<ITrackerOption> list = _getDefinition()._plotConfigOption.trackers;
            List<ITracker> resultList = new List<ITracker>();
            // A null or empty option list yields an empty list rather than null, so callers can
            // always iterate the result.
            if (list == null || list.Count == 0)
            {
                return resultList;
            }

            foreach (var option in list)
            {

                // Null options are skipped, and options that produce null or empty lists add
                // nothing. The results of all other options are concatenated in option order.
                if (option != null)
                {
                    List<ITracker> trackerList = _getTrackersWithOption(option);
                    if (trackerList != null && trackerList.Count > 0)
                    {
                        trackerList.forEach(tracker => {
                            resultList.push(tracker);
                        });
                    }
                }

            }

            return resultList;
        }

        protected virtual List<ITracker> _getTrackersWithOption(ITrackerOption option)
        {
            // Without a bounding rectangle there is nothing to place a tracker against, so no
            // tracker is produced.
            var rect = _getBoundingRectangle();

            if (rect == null)
                return null;

            // The custom CrossY lines apply only when the x-axis view is a line axis. In every
            // other case the code falls through to the base tracker at the end.
            if (option.type == TrackerType.CrossY)
            {
                var axis = _getCartesianGroupView()._xAxisView();
                if (axis is ILineAxisView)
                {
                    var lineAxis = axis as ILineAxisView;
                    if (_data is ICartesianValuePointData)
                    {
                        // A non-alternate bar grows away from the baseline toward the top, or
                        // toward the right with swapped axes. The line therefore sits on that edge
                        // and spans the x axis plot rectangle.
                        if (!_isAlternate())
                        {
                            // (-1, -1) is only an initial value; both branches below replace it.
                            var point1 = DrawingFactory.buildPoint(-1, -1);
                            var point2 = DrawingFactory.buildPoint(-1, -1);
                            // With swapped axes the bars are horizontal, so the tracker is a
                            // vertical line at the bar's right edge, running from the top to the
                            // bottom of the plot rectangle.
                            if (_isSwapedAxes())
                            {
                                var x1 = rect.right;
                                point1 = DrawingFactory.buildPoint(x1, lineAxis._plotRect().top);
                                point2 = DrawingFactory.buildPoint(x1, lineAxis._plotRect().bottom);
                            }
                            else
                            {
                                var y1 = rect.top;
                                point1 = DrawingFactory.buildPoint(lineAxis._plotRect().left, y1);
                                point2 = DrawingFactory.buildPoint(lineAxis._plotRect().right, y1);
                            }
                            return new List<ITracker>() { new _CartesianTrackLine(option, point1, point2, rect) };
                        }
                        else if (_isAlternate())
                        {
                            // An alternate bar lies below its base, so its value end is the bottom
                            // edge, or the left edge with swapped axes.
                            var point1 = DrawingFactory.buildPoint(-1, -1);
                            var point2 = DrawingFactory.buildPoint(-1, -1);
                            if (_isSwapedAxes())
                            {
                                var x1 = rect.left;
                                point1 = DrawingFactory.buildPoint(x1, lineAxis._plotRect().top);
                                point2 = DrawingFactory.buildPoint(x1, lineAxis._plotRect().bottom);
                            }
                            else
                            {
                                var y1 = rect.bottom;
                                point1 = DrawingFactory.buildPoint(lineAxis._plotRect().left, y1);
                                point2 = DrawingFactory.buildPoint(lineAxis._plotRect().right, y1);
                            }
                            return new List<ITracker>() { new _CartesianTrackLine(option, point1, point2, rect) };
                        }

                        var point3 = DrawingFactory.buildPoint(-1, -1);
                        var point4 = DrawingFactory.buildPoint(-1, -1);
                        if (_isSwapedAxes())
                        {
                            var x1 = rect.right;
                            point3 = DrawingFactory.buildPoint(x1, lineAxis._plotRect().top);
                            point4 = DrawingFactory.buildPoint(x1, lineAxis._plotRect().bottom);
                        }
                        else
                        {
                            var y1 = rect.top;
                            point3 = DrawingFactory.buildPoint(lineAxis._plotRect().left, y1);
                            point4 = DrawingFactory.buildPoint(lineAxis._plotRect().right, y1);
                        }

                        return new List<ITracker>() { new _CartesianTrackLine(option, point3, point4, rect) };
                    }
                    else if (_data is ICartesianRangeValuePointData)
                    {
                        // A range point gets two lines, one at each end of the bar. Each line is
                        // tied to the half of the rectangle nearest its end.
                        var point1 = DrawingFactory.buildPoint(-1, -1);
                        var point2 = DrawingFactory.buildPoint(-1, -1);
                        var point3 = DrawingFactory.buildPoint(-1, -1);
                        var point4 = DrawingFactory.buildPoint(-1, -1);
                        IRectangle rect1 = null;
                        IRectangle rect2 = null;
                        if (_isSwapedAxes())
                        {
                            // With swapped axes the right half pairs with the right-edge line, and
                            // the left half (rect2) pairs with the left-edge line.
                            rect1 = DrawingFactory.buildRectangle(rect.left + rect.width / 2, rect.top, rect.width / 2, rect.height);
                            var x1 = rect.right;
                            var x3 = rect.left;

                            point1 = DrawingFactory.buildPoint(x1, lineAxis._plotRect().top);
                            point2 = DrawingFactory.buildPoint(x1, lineAxis._plotRect().bottom);
                            rect2 = DrawingFactory.buildRectangle(rect.left, rect.top, rect.width / 2, rect.height);

                            point3 = DrawingFactory.buildPoint(x3, lineAxis._plotRect().top);
                            point4 = DrawingFactory.buildPoint(x3, lineAxis._plotRect().bottom);
                        }
                        else
                        {
                            // Without swapping, the top half pairs with the top-edge line and the
                            // bottom half with the bottom-edge line. For example, top 100 and
                            // height 40 give rect1 spanning 100..120 and rect2 spanning 120..140.
                            rect1 = DrawingFactory.buildRectangle(rect.left, rect.top, rect.width, rect.height / 2);
                            var y2 = rect.top;
                            var y4 = rect.bottom;

                            point1 = DrawingFactory.buildPoint(lineAxis._plotRect().left, y2);
                            point2 = DrawingFactory.buildPoint(lineAxis._plotRect().right, y2);
                            rect2 = DrawingFactory.buildRectangle(rect.left, rect.top + rect.height / 2, rect.width, rect.height / 2);

                            point3 = DrawingFactory.buildPoint(lineAxis._plotRect().left, y4);
                            point4 = DrawingFactory.buildPoint(lineAxis._plotRect().right, y4);
                        }
                        return new List<ITracker>() { new _CartesianTrackLine(option, point1, point2, rect1), new _CartesianTrackLine(option, point3, point4, rect2) };
                    }
                }
            }

            // This fallback wraps the base class's single tracker, or returns null when the base
            // provides none.
            if (base._getTrackerWithOption(option) != null)
            {
                return  new List<ITracker>() { base._getTrackerWithOption(option) };
            }

            return null;

        }

        //hit test
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only points on the z level currently being tested can be hit.
            if (_zLevel != currentZLevel)
                return null;

            // The pipeline's own shapes are checked before the plain rectangle.
            if (displayablePipeLine.contains(point))
            {
                var self = new HitTestResult(point, this, this, ElementType.DataPoint, null);
                // When a prediction is given, a hit is kept only if the predicate returns exactly
                // true.
                if (prediction != null && !(prediction.predicate(self) == true))
                    return null;
                return self;
            }

            //煎饼图不显示tooltip
            if (this is IFunnelCartesianPointView)
            {
                return null;
            }

            // For non-funnel points the bar rectangle is the fallback hit area; a missing
            // rectangle means no hit.
            var rectangle = _getRectangle();
            if (rectangle != null)
                if (rectangle.contains(point))
                {
                    var self = new HitTestResult(point, this, this, ElementType.DataPoint, null);
                    if (prediction != null && !(prediction.predicate(self) == true))
                        return null;
                    return self;
                }

            return null;
        }

        public bool _cutOff()
        {
            // Bar points always report false here.
            return false;
        }

        //points' width
        protected virtual double _getBarWidth()
        {
            // The bar width is taken from the plot view; _getXDomainValues uses it when the plot
            // gives no usable cluster width.
            return (_getPlotView() as IBarCartesianPlotView)._barWidth();
        }

        public virtual IDataDomain _getXDomainValues(double? widthRate = null)
        {
            var groupView = this._getCartesianGroupView();

            //横着时，cluster是从下到上的。但是堆叠图，是从上到下的
            var plotView = (groupView._getCartesianPlotView() as IBarCartesianPlotView);

            // x is the scale value of the point's category centre, and the returned domain is
            // placed around it.
            var x = groupView._getXScaleValue(this);

            var s = (_getCartesianSeriesView() as _BarCartesianSeriesView);
            var cluster = s._getCluster();

            var extension = _BarExtension._barExtension(plotView._cartesianCoordinateSystemView());
            var defaultDomain = new _DataDomain(2, 2);//避免raw layout的时候出错，不刷新。

            var clusterWidth = plotView.__getClusterWidth(_getCartesianSeriesView()._getCartesianSeriesDataModel());
            // A NaN or missing cluster width falls back to the bar width.
            if (Functions.isNaN(clusterWidth) || !clusterWidth.HasValue)
            {
                clusterWidth = _getBarWidth();
            }

            var clusterCount = extension._clusterCount(cluster);
            // width is the span of one bar. If the plot cannot give one, the point gets the
            // default domain.
            var width = plotView._getWidth(clusterCount, clusterWidth.Value);
            if (!width.HasValue)
                return defaultDomain;

            var barIndex = s._getBarIndexInCluster();
            var clusterSpaceCount = 0.0;

            // With a single cluster the offset stays 0 and the bar is centred on x.
            if (clusterCount > 1)
            {
                var minDistance = plotView._minDistanceInDimensionValues();
                if (!minDistance.HasValue)
                    minDistance = 1;

                // Take minDistance 1, clusterWidth 0.8, 2 clusters and width 0.3. The gap between
                // bars is (0.8 - 0.6) / 1 = 0.2 and the offset is (0.3 - 0.8) * 0.5 = -0.25. Bar 0
                // is then centred at x - 0.25 and bar 1 at x + 0.25, and together they fill x -
                // 0.4 .. x + 0.4.
                double spaceBetweenCluster = (minDistance.Value * clusterWidth.Value - width.Value * clusterCount) / (clusterCount - 1);
                double clusterOffset = (width.Value - minDistance.Value * clusterWidth.Value) * 0.5;
                clusterSpaceCount = clusterOffset + (width.Value + spaceBetweenCluster) * barIndex;
            }


            //this is not the right place to adapt the logarithmic axis
            // for adapting logarithmic axis : the domain properties cannot be null, not even one.
            if (!x.HasValue)
            {
                //过滤掉Timebar的情况，Timebar的时候，scale是null
                if (groupView._xAxisView()._scaleModel._scale is ILogAxisScale)
                {
                    // A missing x on a logarithmic scale returns the default domain instead of
                    // null bounds. On other scales a missing x yields a domain whose bounds are
                    // both null.
                    return defaultDomain;
                }
            }


            if (!widthRate.HasValue)
            {
                // Without widthRate the domain covers the full bar width around its centre.
                return new _DataDomain(x == null ? default(double?) : (x + clusterSpaceCount - width * 0.5) , x == null ? default(double?) : (x + clusterSpaceCount + width * 0.5));
            }

            IDataDomain domain = defaultDomain;
            // widthRate scales the span around the same centre. For example, 0.5 with width 0.3
            // gives centre ± 0.075. This writes into the fresh default domain created above.
            domain._min = x == null ? default(double?) : (x + clusterSpaceCount - width * widthRate * 0.5);
            domain._max = x == null ? default(double?) : (x + clusterSpaceCount + width * widthRate * 0.5);
            return domain;
        }

        public virtual bool _isBaseLinePoint()
        {
            //是baseline和是负值的情况时，可能为false。
            var dataDomain = this._getYDomainValues();
            var plotView = (this._getPlotView() as IBarCartesianPlotView);
            // Because _min is the point's base, this is true for points that start on the plot
            // baseline and false for points stacked on another value. The equality is nullable, so
            // two null values also compare equal.
            if (dataDomain._min == plotView._getBaseLineValue())
                return true;

            return false;
        }

        public virtual IDataDomain _getYDomainValues()
        {
            var yValue = _getDisplayValue();
            double? top = default;
            double? bottom = default;
            ICartesianPlotView plotView = _getCartesianGroupView()._getCartesianPlotView();

            // A null display value leaves both bounds null.
            if (yValue != null)
            {
                top = yValue.value;
                bottom = yValue.previous;

                // Both a missing and a NaN previous value fall back to the plot baseline.
                if (!bottom.HasValue || Functions.isNaN(yValue.previous))
                {
                    //Brush,Ploygon
                    bottom = plotView._getBaseLineValue();
                }
            }

            // _min is always the base and _max the value, so a bar below its base has _min greater
            // than _max. For example, value -2 on baseline 0 gives (0, -2).
            return new _DataDomain(bottom, top);
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // All drawing for the point is delegated to the pipeline, which is also the first
            // hit-test target.
            displayablePipeLine._flush(render, context);
        }

        public override bool showSymbol()
        {
            // Bar points never show a symbol.
            return false;
        }
    }
}
