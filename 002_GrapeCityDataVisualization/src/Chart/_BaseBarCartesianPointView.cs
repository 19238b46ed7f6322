/*
 * Base view for a single bar in a cartesian plot. It decides whether the bar is "alternate" (its
 * value lies below its previous value or the baseline) and uses that to pick a style builder,
 * choose between the plot's normal and alternate style, and place crosshair tracker lines. It also
 * computes the bar's x extent within its cluster and its y extent from previous/baseline to value,
 * and hit-tests first through a displayable pipeline and then through the bounding rectangle.
 * Alternate state is not cached: each caller recomputes it from the current display value.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Generic over the plot definition, the owning bar series view and the point data; the style
    /// builder type is fixed to IPointStyleBuilder.
    /// </summary>
    public abstract class _BaseBarCartesianPointView<TDefinition,TOwnerView, TData> : _BaseCartesianPointView<TDefinition, TOwnerView, TData, IPointStyleBuilder>, IDisplayable,IWithContains, IBarCartesianPointView, IWithAltStyleOption where TDefinition : class, ICartesianPlotDefinition where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition> where TData : class, ICartesianPointData
    {
        /// <summary>
        /// Built in the constructor around this view alone; _drawView flushes it, _hitTest asks it
        /// first, and the "idis" interface query returns it.
        /// </summary>
        private readonly _DisplayablePipeLine _displayablePipeLine;

        #region IView

        public override IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                // The "idis" request gets the pipeline object rather than this view; every other
                // name falls through to the base lookup.
                case "idis":
                    return _displayablePipeLine;
                default:
                    return base.queryInterface(name);
            }
        }

        #endregion
        public _BaseBarCartesianPointView(TOwnerView plotView, TData data, int index) : base(plotView, data, index)
        {
            _displayablePipeLine = new _DisplayablePipeLine(new IDisplayable[] { this });
        }
        /// <summary>
        /// The plot-level bar.borderRadius takes priority. The global DV bar option is used only
        /// when the plot-level value is null, and the result is null when neither sets it.
        /// </summary>
        protected IBorderRadiusOption _getBorderRadiusOption()
        {
            var plotDefinition = _getPlotDefinition();
            var dvOptions = plotDefinition._getDvConfigOption();

            var plotOption = plotDefinition._plotConfigOption;
            var barOption = dvOptions.bar;
            var borderRadiusOption = plotOption.bar != null ? plotOption.bar.borderRadius : null;
            if (borderRadiusOption == null)
            {
                borderRadiusOption = barOption != null ? barOption.borderRadius : null;
            }

            return borderRadiusOption;
        }
        /// <summary>
        /// Three outcomes: non-alternate bars get the series builder; alternate bars get the bar
        /// builder when the plot defines altStyle, and otherwise the alt-series builder.
        /// </summary>
        protected override IPointStyleBuilder _createStyleBuilder()
        {
            if (_isAlternate())
            {
                var plotDefinition = _getPlotDefinition();
                if (plotDefinition._plotConfigOption.altStyle != null)
                {
                    return new _BarCartesianPointStyleBuilder<_BaseBarCartesianPointView<TDefinition, TOwnerView, TData>>();
                }
                return new _PointWithAltSeriesStyleBuilder<_BaseBarCartesianPointView<TDefinition, TOwnerView, TData>>();
            }
            return new _PointWithSeriesStyleBuilder<_BaseBarCartesianPointView<TDefinition, TOwnerView, TData>>();
        }

        /// <summary>
        /// True only when the display value exists, has a value, and that value is strictly below
        /// previous, or below the plot baseline when previous is null. Example: value 3, previous
        /// null, baseline 5 gives true; value 5 with baseline 5 gives false; no display value gives
        /// false.
        /// </summary>
        public bool _isAlternate()
        {
            var plotView = _getPlotView() as IBarCartesianPlotView;
            var displayValue = _getDisplayValue();
            if (displayValue != null)
            {
                // Both are nullable. A null value ends the check as non-alternate before any
                // comparison is made.
                double? value = displayValue.value, previous = displayValue.previous;
                if (previous == null)
                {
                    previous = plotView._getBaseLineValue();
                }
                if (value == null)
                {
                    return false;
                }
                if (value.Value < previous.Value)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// altStyle replaces style only when the plot defines it and this bar is alternate;
        /// otherwise the plain plot style is used even for alternate bars.
        /// </summary>
        private IDataPointStyleOption _getStyleOptionForCreateStyleModel()
        {
            var plotDefinition = _getPlotDefinition();
            if (plotDefinition._plotConfigOption.altStyle != null)
            {
                if (_isAlternate())
                {
                    return plotDefinition._plotConfigOption.altStyle;
                }
            }
            return plotDefinition._plotConfigOption.style;
        }

        /// <summary>
        /// Chooses the base style option, clears the background and quadrangle styles for alternate
        /// bars that have an altStyle, then merges in the series style model. Because that merge
        /// runs last, it applies to the already-cleared model.
        /// </summary>
        protected override _DataPointStyleOptionModel _createStyleModel()
        {
            var styleOption = _getStyleOptionForCreateStyleModel();
            var styleModel = new _DataPointStyleOptionModel(styleOption);
            if (_isAlternate())
            {
                var plotDefinition = _getPlotDefinition();
                //作为空心是没有BackgroundStyle的，dvc中也是 如果有altStyle，那么关闭Background和Quadrangle的样式
                if (plotDefinition._plotConfigOption.altStyle != null)
                {
                    styleModel.backgroundStyle = null;
                    styleModel.quadrangleStyle = null;
                }
            }
            var seriesStyleOptionModel = _getSeriesStyleOption();
            // Series-level style is merged into the point model after the alternate adjustments.
            _DataPointStyleOptionExtension._mergeToInternalDataPointStyleOption(styleModel, seriesStyleOptionModel);
            return styleModel;
        }

        /// <summary>
        /// Does nothing at this level; drawing actually happens through _drawView and the pipeline.
        /// </summary>
        public virtual void _draw(IRender render, IRenderContext context) { }

        /// <summary>
        /// Walks the plot's tracker options in order, skips null entries, and appends every tracker
        /// produced for each one. The list comes back empty, never null, when no options are
        /// configured.
        /// </summary>
        public override List<ITracker> _tracker()
        {
            var trackers = new List<ITracker>();
            var plotDefinition = _getPlotDefinition();
            var trackerPlot = plotDefinition._plotConfigOption.trackers;

            if (trackerPlot == null || trackerPlot.Count == 0)
            {
                return trackers;
            }
            foreach (var trackerOption in trackerPlot)
            {
                if (trackerOption != null)
                {
                    var track = _getTrackersWithOption(trackerOption);
                    if (track != null && track.Count > 0)
                    {
                        track.forEach(t => trackers.push(t));
                    }
                }
            }
            return trackers;
        }

        /// <summary>
        /// Returns null when the bar has no bounding rectangle. A CrossX option on a line x axis
        /// gets lines spanning the axis plot rect at bar edges; any other case falls back to the
        /// single tracker from _getTrackerWithOption.
        /// </summary>
        protected virtual List<ITracker> _getTrackersWithOption(ITrackerOption option)
        {
            var rect = _getBoundingRectangle();
            if (rect == null)
            {
                return null;
            }
           
            if (option.type == TrackerType.CrossX)
            {
                var xAxisView = _getCartesianGroupView()._xAxisView();
                if (xAxisView is ILineAxisView axisView) //比较适合的一种方案
                {
                    
                    if (_data is ICartesianValuePointData)
                    {
                        // For an alternate bar the line is taken from the bar's bottom edge, or
                        // its left edge when axes are swapped. The line runs the full width (or
                        // height) of the axis plot rect.
                        if (_isAlternate())
                        {
                            IPoint start = DrawingFactory.buildPoint(0, 0);
                            IPoint end = DrawingFactory.buildPoint(0, 0);
                            if (_getSwapAxes())
                            {
                                var left = rect.left;
                                start = DrawingFactory.buildPoint(left, axisView._plotRect().top);
                                end = DrawingFactory.buildPoint(left, axisView._plotRect().bottom);
                            }
                            else
                            {
                                var bottom = rect.bottom;
                                start = DrawingFactory.buildPoint(axisView._plotRect().left, bottom);
                                end = DrawingFactory.buildPoint(axisView._plotRect().right, bottom);
                            }

                            return new List<ITracker>() { new _CartesianTrackLine(option, start, end, rect) };
                        }

                        // Non-alternate bars use the opposite edge: the top edge, or the right
                        // edge with swapped axes.
                        if (!_isAlternate())
                        {
                            IPoint start = DrawingFactory.buildPoint(0, 0);
                            IPoint end = DrawingFactory.buildPoint(0, 0);
                            if (_getSwapAxes())
                            {
                                var right = rect.right;
                                start = DrawingFactory.buildPoint(right, axisView._plotRect().top);
                                end = DrawingFactory.buildPoint(right, axisView._plotRect().bottom);
                            }
                            else
                            {
                                var top = rect.top;
                                start = DrawingFactory.buildPoint(axisView._plotRect().left, top);
                                end = DrawingFactory.buildPoint(axisView._plotRect().right, top);
                            }
                            return new List<ITracker>() { new _CartesianTrackLine(option, start, end, rect) };
                        }
                    }
                    
                    // Range bars get two lines, one per edge, and each line owns half of the bar
                    // rectangle as its area. With swapped axes, the right half pairs with the line
                    // at rect.right and the left half with rect.left. Example: left 100 and width
                    // 40 give halves starting at 120 and 100, each 20 wide.
                    if (_data is ICartesianRangeValuePointData)
                    {
                        IPoint startTop = DrawingFactory.buildPoint(0, 0);
                        IPoint endTop = DrawingFactory.buildPoint(0, 0);
                        IPoint startBottom = DrawingFactory.buildPoint(0, 0);
                        IPoint endBottom = DrawingFactory.buildPoint(0, 0);

                        IRectangle rectTop = null;
                        IRectangle rectBottom = null;
                        if (_getSwapAxes())
                        {
                            // Halves split horizontally here because swapped bars run
                            // horizontally.
                            rectTop = DrawingFactory.buildRectangle(rect.left + rect.width / 2, rect.top, rect.width / 2, rect.height);
                            rectBottom = DrawingFactory.buildRectangle(rect.left, rect.top, rect.width / 2, rect.height);

                            double left = 0;
                            double right = rect.right;
                            startTop = DrawingFactory.buildPoint(right, axisView._plotRect().top);
                            endTop = DrawingFactory.buildPoint(right, axisView._plotRect().bottom);
                            left = rect.left;
                            startBottom = DrawingFactory.buildPoint(left, axisView._plotRect().top);
                            endBottom = DrawingFactory.buildPoint(left, axisView._plotRect().bottom);
                        }
                        else
                        {
                            // Unswapped, the top half pairs with the top edge line and the bottom
                            // half with the bottom edge line.
                            rectTop = DrawingFactory.buildRectangle(rect.left, rect.top, rect.width, rect.height / 2);
                            rectBottom = DrawingFactory.buildRectangle(rect.left, rect.top + rect.height / 2, rect.width, rect.height / 2);

                            double bottom = rect.bottom;
                            double top = rect.top;
                            startTop = DrawingFactory.buildPoint(axisView._plotRect().left, top);
                            endTop = DrawingFactory.buildPoint(axisView._plotRect().right, top);
                            startBottom = DrawingFactory.buildPoint(axisView._plotRect().left, bottom);
                            endBottom = DrawingFactory.buildPoint(axisView._plotRect().right, bottom);
                        }
                        return new List<ITracker>() { new _CartesianTrackLine(option, startTop, endTop, rectTop), new _CartesianTrackLine(option, startBottom, endBottom, rectBottom) };
                    }
                }
            }
            // Fallback path: a single tracker when the base produces one, otherwise null.
            if (_getTrackerWithOption(option) != null)
                return new List<ITracker>() { _getTrackerWithOption(option) };
            return null;
        }

        /// <summary>
        /// Only points on the current z level can be hit. The pipeline's contains is checked first,
        /// then, except for funnel points, the bounding rectangle. In both paths a supplied
        /// prediction can reject the result, which yields null.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
                return null;
            if (_displayablePipeLine.contains(point))
            {
                var hitTestResult = _createPointHitTestResult(point);
                if (prediction != null)
                {
                    if (!prediction.predicate(hitTestResult))
                    {
                        return null;
                    }
                }

                return hitTestResult;
            }

            // Funnel points are tested only through the pipeline, never by their bounding
            // rectangle.
            if (this is IFunnelPointView)
            {
                return null;
            }
            var rect = _getBoundingRectangle();
            if (rect != null)
            {
                if (rect.contains(point))
                {
                    var hitTestResult = _createPointHitTestResult(point);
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

            return null;
        }

        #region IWithCutOff
        /// <summary>
        /// Bars never report being cut off.
        /// </summary>
        public bool _cutOff()
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Default bar width comes from the owning bar plot view; it is the fallback when the
        /// cluster width is missing or NaN.
        /// </summary>
        protected virtual double _getBarWidth()
        {
            return ((IBarCartesianPlotView)_getPlotView())._barWidth();
        }

        #region IWithDataDomain
        /// <summary>
        /// Centres the bar on its x scale value, shifted by wy to its slot in the cluster. Example:
        /// min distance 1, cluster width 0.8, bar width 0.3, two bars: gap = (0.8 − 0.6) / 1 = 0.2
        /// and wy = −0.25 for index 0 and +0.25 for index 1. At x = 10 this gives domains 9.6–9.9
        /// and 10.1–10.4.
        /// </summary>
        public virtual IDataDomain _getXDomainValues(double? widthRate = null)
        {
            // This (2, 2) domain is what is returned when no width is available, or when a log
            // axis has no scale value.
            var result = new _DataDomain(2, 2);
            var groupView = _getCartesianGroupView();
            var plotView = groupView._getCartesianPlotView() as IBarCartesianPlotView;
            var cartesianSeriesDataModel = _owner._getCartesianSeriesDataModel();
            var xScaleValue = groupView._getXScaleValue(this);
            var seriesView = (IBarCartesianSeriesView)_owner;
            var cluster = seriesView._getCluster();
            var barExtension = _BarExtension._barExtension(plotView._cartesianCoordinateSystemView());
            var clusterWidth = plotView.__getClusterWidth(cartesianSeriesDataModel);
            if (clusterWidth == null || double.IsNaN(clusterWidth.Value))
                clusterWidth = _getBarWidth();

            // Per-bar width derived from the number of bars in the cluster and the cluster width;
            // a null result stops the calculation.
            var width = plotView._getWidth(barExtension._clusterCount(cluster), clusterWidth.Value);
            if (width == null)
                return result;

            var barIndexInCluster = seriesView._getBarIndexInCluster();
            double wy = 0;
            double clusterCount = barExtension._clusterCount(cluster);
            if (clusterCount > 1)
            {
                var minDistanceInDimensionValues = plotView._minDistanceInDimensionValues();
                // A missing minimum dimension distance is treated as one unit.
                if (minDistanceInDimensionValues == null)
                    minDistanceInDimensionValues = 1;
                // Space left in the cluster after all bars, shared among the clusterCount − 1
                // gaps.
                double gap = (minDistanceInDimensionValues * clusterWidth - width * clusterCount).Value / (clusterCount - 1);
                // Offset from the centre: first move to the left edge of the cluster plus half a
                // bar, then step one bar plus one gap per index.
                wy = ((width - minDistanceInDimensionValues * clusterWidth) * 0.5 + (width + gap) * barIndexInCluster).Value;
            }

            // Off log axes a null scale value still continues, and the nullable arithmetic below
            // then leaves both bounds null.
            if (xScaleValue == null)
            {//log模式下不处理
                if (groupView._xAxisView()._scaleModel._scale is ILogAxisScale)
                {
                    return result;
                }
            }

            // widthRate scales the half-width on each side; e.g. 0.5 narrows a 0.3-wide bar to
            // 0.15 around the same centre.
            if (widthRate.HasValue)
            {
                result._min = (xScaleValue != null ? xScaleValue + wy : xScaleValue) - width * widthRate * 0.5;
                result._max = (xScaleValue != null ? xScaleValue + wy : xScaleValue) + width * widthRate * 0.5;
            }
            else
            {
                result._min = (xScaleValue != null ? xScaleValue + wy : xScaleValue) - width * 0.5;
                result._max = (xScaleValue != null ? xScaleValue + wy : xScaleValue) + width * 0.5;
            }
            return result;
        }

        /// <summary>
        /// Exact equality between the y domain minimum and the plot baseline. Because a non-NaN
        /// previous value becomes the minimum, stacked segments whose previous differs from the
        /// baseline are not baseline points.
        /// </summary>
        public virtual bool _isBaseLinePoint()
        {
            var ydomainVal = _getYDomainValues();
            var x = _getCartesianPlotView();
            if (ydomainVal._min == x._getBaseLineValue())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The domain runs from previous, or the baseline when previous is null or NaN, up to
        /// value, so min can exceed max for alternate bars. Both bounds stay null when there is no
        /// display value.
        /// </summary>
        public virtual IDataDomain _getYDomainValues()
        {
            var plotView = _getCartesianGroupView()._getCartesianPlotView();
            var seriesDataModel = _getDisplayValue();
            double? max = null, baseLineValue = null;
            if (seriesDataModel != null)
            {
                max = seriesDataModel.value;
                var min = seriesDataModel.previous;
                if (min == null || double.IsNaN(min.Value))
                {
                    baseLineValue = plotView._getBaseLineValue();
                }
                else
                {
                    baseLineValue = seriesDataModel.previous;
                }
            }
            IDataDomain result = new _DataDomain(baseLineValue, max);
            return result;
        }
        #endregion

        #region IDisplayable
        /// <summary>
        /// Rendering is delegated to the pipeline, which wraps this view.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            _displayablePipeLine._flush(render, context);
        }
        #endregion
        #region IWithContains
        /// <summary>
        /// This level reports no containment for any coordinate; the IPoint overload below just
        /// forwards its x and y here.
        /// </summary>
        public override bool _contains(double x, double y)
        {
            return false;
        }

        public bool _contains(IPoint point)
        {
            return _contains(point.x, point.y);
        }

        #endregion

        /// <summary>
        /// Each alt-style getter returns the altStyle of the matching style option, or null when
        /// that option is missing. Hover style is read from the plot view instead of the point.
        /// </summary>
        public IStyleOption _getAltStyleOption()
        {
            var styleOption = _getDataPointStyleOption();
            if (styleOption == null)
            {
                return null;
            }
            return styleOption.altStyle;
        }

        public IStyleOption _getSelectedAltStyleOption()
        {
            var selectedStyleOption = _getSelectedStyleOption();
            if (selectedStyleOption == null)
            {
                return null;
            }
            return selectedStyleOption.altStyle;
        }

        public IStyleOption _getUnselectedAltStyleOption()
        {
            var unselectedStyleOption = _getUnselectedStyleOption();
            if (unselectedStyleOption == null)
            {
                return null;
            }
            return unselectedStyleOption.altStyle;
        }

        public IStyleOption _getHoverAltStyleOption()
        {
            var hoverStyleOption = _getPlotView()._getHoverStyleOption();
            if (hoverStyleOption == null)
            {
                return null;
            }
            return hoverStyleOption.altStyle;
        }
    }
}
