/*
 * Builds the view of one bar-shaped point in a Cartesian chart: it picks styles, emits tracker
 * lines, hit-tests the point and works out the bar's extent on both axes. Drawing and shape
 * containment go through a private displayable pipeline, which is also returned when the point is
 * queried for IDisplayable. A point counts as "alternate" when its value lies below its base,
 * which is the previous stacked value or else the plot's baseline. That test decides the style
 * builder, the base style option and where tracker lines sit. The X extent comes from the point's
 * slot inside its cluster, and the Y extent runs from the base to the value.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseBarCartesianPointView<TDefinition, TOwnerView, TData> : _BaseCartesianPointView<TDefinition,TOwnerView,TData,IPointStyleBuilder>, IDisplayable, IWithContains, IBarCartesianPointView
         where TDefinition : class, ICartesianPlotDefinition
         where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
         where TData : class,ICartesianPointData
    {
        /// <summary>
        /// Created in the constructor with this point as its owner; it serves drawing, IDisplayable
        /// queries and the first step of hit testing.
        /// </summary>
        private readonly _DisplayablePipeLine _mPipeLine;
        public override IQueryInterface queryInterface(string name)
        {
            if (name == nameof(IDisplayable))
                return _mPipeLine;

            return base.queryInterface(name);
        }

        public _BaseBarCartesianPointView(TOwnerView plotView,TData data,int index):base(plotView,data,index)
        {
            _mPipeLine = new _DisplayablePipeLine(this);
        }

        /// <summary>
        /// The plot-level bar option wins, and the global configuration's bar option is used only
        /// when the plot gives no border radius; null when neither sets one.
        /// </summary>
        protected IBorderRadiusOption _getBorderRadiusOption()
        {
            IBarOption dvBarOption = this._getPlotDefinition()._getDvConfigOption().bar;
            IPlotBarOption plotBarOption = this._getPlotDefinition()._plotConfigOption.bar;

            IBorderRadiusOption borderRadius = ((plotBarOption != null)? plotBarOption.borderRadius: null);
            if (borderRadius == null)
            {
                if (dvBarOption != null)
                {
                    borderRadius = dvBarOption.borderRadius;
                }
            }
            return borderRadius;

        }
        /// <summary>
        /// Three cases: an alternate point with a plot altStyle gets the bar builder, an alternate
        /// point without one gets the alt-series builder, and every other point gets the plain
        /// series builder.
        /// </summary>
        protected override IPointStyleBuilder _createStyleBuilder()
        {
            if (_isAlternate())
            {
                if (_getPlotDefinition()._plotConfigOption.altStyle != null)
                {
                    return new _BarCartesianPointStyleBuilder<_BaseBarCartesianPointView<TDefinition, TOwnerView, TData>>();
                }
                else
                {
                    return new _PointWithAltSeriesStyleBuilder<_BaseBarCartesianPointView<TDefinition, TOwnerView, TData>>();
                }
            }

            return new _PointWithSeriesStyleBuilder<_BaseBarCartesianPointView<TDefinition, TOwnerView, TData>>();
        }

        /// <summary>
        /// A point is alternate only when it has a display value whose value is below its base; the
        /// base is the previous stacked value if present, otherwise the plot's baseline. For
        /// example, value -3 on baseline 0 is alternate, while value 5 stacked on previous 8 is
        /// also alternate because 5 &lt; 8.
        /// </summary>
        public bool _isAlternate()
        {
            var plotView = _getPlotView() as IBarCartesianPlotView;
            var value = _getDisplayValue();
            if (value != null)
            {
                double? base_;
                double? value_;
                if (value.previous != null)
                {
                    base_ = value.previous;
                }
                else
                {
                    base_ = plotView._getBaseLineValue();
                }
                value_ = value.value;
                // A null value never counts as alternate.
                if (value_ != null)
                {
                    if (value_.Value < base_.Value)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The plot altStyle replaces the plot style only when it exists and the point is
        /// alternate; otherwise the plain plot style is the base.
        /// </summary>
        IDataPointStyleOption _getAltStyleBaseOption()
        {
            if (_getPlotDefinition()._plotConfigOption.altStyle != null)
            {
                if (_isAlternate())
                    return _getPlotDefinition()._plotConfigOption.altStyle;
            }

            return _getPlotDefinition()._plotConfigOption.style;

        }
        protected override _DataPointStyleOptionModel _createStyleModel()
        {
            // The base option chosen above already reflects the alternate state, so the model
            // starts from altStyle for alternate points when one is configured.
            var styleModel= new _DataPointStyleOptionModel(this._getAltStyleBaseOption());
            //alst 样式本身的逻辑
            if (_isAlternate())
            {
                //此时，如果plot.style 或者 series.style的backGround是渐变色，mergeParts时，backGround会被altstle的backGround替换为纯色
                //此时，需要清除更高层次的backGround设置，避免该问题
                if (_getPlotDefinition()._plotConfigOption.altStyle != null)
                {
                    //清除更高层次的backGround设置
                    styleModel.backgroundStyle = null;
                    // These are cleared before the series style is merged in below, so the merge
                    // works on a model without these two parts.
                    styleModel.quadrangleStyle = null;
                }
            }
            // Series style is merged last, on top of the plot-level base.
            _DataPointStyleOptionExtension._mergeToInternalDataPointStyleOption(styleModel, _getSeriesStyleOption());
            return styleModel;

        }


        /// <summary>
        /// Empty by default; this class draws through the pipeline in _drawView.
        /// </summary>
        public virtual void _draw(IRender render, IRenderContext context)
        {

        }

        /// <summary>
        /// Returns an empty list, never null, when the plot has no tracker options; otherwise
        /// gathers the trackers made for each non-null option in configuration order.
        /// </summary>
        public override List<ITracker> _tracker()
        {
            List<ITracker> list = new List<ITracker>();
            List<ITrackerOption> tracks;
            if ((tracks = this._getPlotDefinition()._plotConfigOption.trackers)==null||tracks.Count==0)
            {
                return list;
            }
            foreach (ITrackerOption ok in tracks)
            {
                if (ok != null)
                {
                    // A null or empty result for one option is skipped, so one option yielding
                    // nothing does not stop the others.
                    List<ITracker> trackers = this._getTrackersWithOption(ok);
                    if (trackers != null && trackers.Count > 0)
                    {
                        trackers.forEach((x) =>
                        {
                            list.push(x);
                        });

                    }
                }
            }
            return list;


        }
        /*
         * 根据配置和视图的状态，生成trackers
         * override该方法以支持特定轨迹，如mostcompactivetracker，营销类需要的交叉轨迹
         */
        protected virtual List<ITracker> _getTrackersWithOption(ITrackerOption option)
        {
            // Without a bounding rectangle no tracker can be placed, so the caller gets null.
            var boundingRectangle = _getBoundingRectangle();
            if (boundingRectangle == null)
            {
                return null;
            }
            // Only this option type gets bar-specific lines, and only when the X axis view is a
            // line axis; anything else falls through to the base tracker at the end.
            if ((int)option.type == 0)
            {
                /*
                 * 对于bar和histogram，跨越类型有两种：groups -- 类目轴方向跨越；series---数值轴方向跨越
                 * 首先处理groups类型:因为其与此时的view类型有关，不能在_BaseCartesianSeriesView中统一实现
                 * 但是营销类需要的交叉直线却几乎与view类型无关，故不能放在上面的判断中，而应放在上面的if的外层
                 */
                //如果是数值轴方向的跨越，由各视图根据数值轴的方向生成即可
                if (_getCartesianGroupView()._xAxisView() is ILineAxisView)
                {
                    var axisView = (_getCartesianGroupView()._xAxisView() as ILineAxisView);
                    //bar支持9种类型，其中8种处理一致，histogram数值域始终从0开始
                    if (_data is ICartesianValuePointData)
                    {
                        // The line goes at the value end of the bar: for a normal bar that is the
                        // right edge when axes are swapped or the top edge otherwise, spanning the
                        // whole plot rectangle across the bar.
                        if (!_isAlternate())
                        {
                            // Placeholder points, replaced in both branches below.
                            IPoint p1 = DrawingFactory.buildPoint(0, 0), p2 = DrawingFactory.buildPoint(0, 0);
                            if (_getSwapAxes())
                            {
                                // Used as the X coordinate of a vertical line across the plot's
                                // top-to-bottom range.
                                double y = boundingRectangle.right;

                                p1 = DrawingFactory.buildPoint(y, axisView._plotRect().top);
                                p2 = DrawingFactory.buildPoint(y, axisView._plotRect().bottom);
                            }
                            else
                            {
                                double x = boundingRectangle.top;

                                p1 = DrawingFactory.buildPoint(axisView._plotRect().left, x);
                                p2 = DrawingFactory.buildPoint(axisView._plotRect().right, x); ;
                            }


                            return new List<ITracker>() { new _CartesianTrackLine(option, p1, p2, boundingRectangle) };
                        }
                        else
                        {
                            // For an alternate bar the value end is on the opposite side, so the
                            // left edge (swapped) or bottom edge (not swapped) is used instead.
                            IPoint p1 =DrawingFactory.buildPoint( 0, 0),p2= DrawingFactory.buildPoint(0, 0);
                            if (_getSwapAxes())
                            {
                                double x = boundingRectangle.left;

                                p1 = DrawingFactory.buildPoint(x, axisView._plotRect().top);
                                p2 = DrawingFactory.buildPoint(x, axisView._plotRect().bottom);
                            }
                            else
                            {
                                double y = boundingRectangle.bottom;

                                p1 = DrawingFactory.buildPoint(axisView._plotRect().left, y);
                                p2 = DrawingFactory.buildPoint(axisView._plotRect().right, y);
                            }


                            return new List<ITracker>() { new _CartesianTrackLine(option, p1, p2, boundingRectangle) };
                        }


                    }
                    else if (_data is ICartesianRangeValuePointData)
                    {
                        // A range bar gets two lines, one at each end, and each line is tied to
                        // the half of the bar nearest to it.
                        IPoint p11 = DrawingFactory.buildPoint(0, 0), p12 = DrawingFactory.buildPoint(0, 0), p21 = DrawingFactory.buildPoint(0, 0), p22 = DrawingFactory.buildPoint(0, 0);
                        IRectangle rect1 = null, rect2 = null;
                        if (_getSwapAxes())
                        {
                            // With swapped axes rect1 is the right half of the bar and pairs with
                            // the line at the right edge; rect2 is the left half and pairs with
                            // the line at the left edge.
                            rect1 = DrawingFactory.buildRectangle(boundingRectangle.left + boundingRectangle.width/2, boundingRectangle.top, boundingRectangle.width / 2, boundingRectangle.height);
                            double x1 = boundingRectangle.left;

                            double x2 = boundingRectangle.right;
                            p11 = DrawingFactory.buildPoint(x2, axisView._plotRect().top);
                            p12 = DrawingFactory.buildPoint(x2, axisView._plotRect().bottom);

                            rect2 = DrawingFactory.buildRectangle(boundingRectangle.left, boundingRectangle.top, boundingRectangle.width / 2, boundingRectangle.height);


                            p21 = DrawingFactory.buildPoint(x1, axisView._plotRect().top);
                            p22 = DrawingFactory.buildPoint(x1, axisView._plotRect().bottom);
                        }
                        else
                        {

                            // Without swapping rect1 is the top half paired with the line at the
                            // top edge, and rect2 the bottom half paired with the line at the
                            // bottom edge.
                            rect1 = DrawingFactory.buildRectangle(boundingRectangle.left, boundingRectangle.top, boundingRectangle.width, boundingRectangle.height / 2);

                            double y1 = boundingRectangle.top;
                            p11 = DrawingFactory.buildPoint(axisView._plotRect().left, y1);
                            p12 = DrawingFactory.buildPoint(axisView._plotRect().right, y1);

                            rect2 = DrawingFactory.buildRectangle(boundingRectangle.left, boundingRectangle.top + boundingRectangle.height / 2, boundingRectangle.width, boundingRectangle.height / 2);

                            double y2 = boundingRectangle.bottom;
                            p21 = DrawingFactory.buildPoint(axisView._plotRect().left, y2);
                            p22 = DrawingFactory.buildPoint(axisView._plotRect().right, y2);
                        }

                        return new List<ITracker>() {new _CartesianTrackLine(option, p11, p12, rect1),
                            new _CartesianTrackLine(option, p21, p22, rect2)};
                    }
                }

            }

            // Wraps the base class's single tracker in a one-item list, or gives null when it has
            // none; the base method is called a second time to build the list.
            return (base._getTrackerWithOption(option) != null ? new List<ITracker>() { base._getTrackerWithOption(option) } : null);

        }

        protected virtual double _getBarWidth()
        {
            // Delegates to the plot view; _getXDomainValues uses this as the fallback container
            // width.
            return (_getPlotView() as IBarCartesianPlotView)._barWidth();
        }
       

        /// <summary>
        /// Returns null unless the point is on the z-level being tested. The pipeline shape is
        /// tried first, then the plain rectangle for points that are not funnel points.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point,int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
                return null;
            if (_mPipeLine.contains(point))
            {
                IHitTestResult r = this._createPointHitTestResult(point);
                if(prediction != null)
                {
                    // When the prediction rejects a pipeline hit, the result is null at once and
                    // the rectangle test is not tried.
                    if (prediction != null && prediction.predicate(r) == false)
                        return null;
                }
                return r;
            }
            if (!(this is IFunnelPointView))
            {
                IRectangle shapeBB = this._getRectangle();
                if (shapeBB != null && (shapeBB.contains(point)))
                {
                    IHitTestResult r = this._createPointHitTestResult(point);
                    if (prediction != null)
                    {
                        if (prediction != null && prediction.predicate(r) == false)
                            return null;
                    }
                    return r;
                }
            }
            return null;
            
        }

        /// <summary>
        /// Bars are never reported as cut off.
        /// </summary>
        public bool _cutOff()
        {
            return false;
        }

        /// <summary>
        /// The domain starts as NaN to NaN and comes back that way when no cluster width can be
        /// computed, or when the point has no X scale value on a log axis.
        /// </summary>
        public virtual IDataDomain _getXDomainValues(double? widthRate = null)
        {
            //参见cartesian series view 对该函数的注释
            ICartesianGroupView cartesianGroupView = _getCartesianGroupView();
            IBarCartesianSeriesView  seriesView = (IBarCartesianSeriesView)_owner;
            ICartesianSeriesData model = _owner._getCartesianSeriesDataModel();
            IBarCartesianPlotView plotView = cartesianGroupView._getCartesianPlotView() as IBarCartesianPlotView;
            double? viewportXValue = cartesianGroupView._getXScaleValue(this);
            string clusterName = seriesView._getCluster();
            IDataDomain domain = new _DataDomain(Functions.NaN, Functions.NaN);

            _BarExtension barExtension= _BarExtension._barExtension(plotView._cartesianCoordinateSystemView());
            double? containerWidth = plotView.__getClusterWidth(model);
            // A NaN or missing cluster container width falls back to the plot's bar width.
            if (Functions.isNaN(containerWidth) || !containerWidth.HasValue)//isNaN函数不异常处理
            {
                containerWidth = _getBarWidth();
            }
            var clusterWidth = plotView._getWidth(barExtension._clusterCount(clusterName), (double)containerWidth);

            if (!clusterWidth.HasValue)
            {
                return domain;
            }
            int barIndexInCluster = seriesView._getBarIndexInCluster();

            var clusterCount = barExtension._clusterCount(clusterName);
            double offset = 0.0;
            // With several bars in one cluster the offset moves this bar to its slot. Example: min
            // distance 1, container width 0.8 gives barGap 0.8; two bars of width 0.3 leave a
            // space of (0.8 - 0.6) / 1 = 0.2; fg = (0.3 - 0.8) * 0.5 = -0.25; bar 0 gets offset
            // -0.25 and bar 1 gets -0.25 + 0.5 = 0.25, so together they span x ± 0.4.
            if (clusterCount > 1)
            {
                // When the plot reports no minimum distance between dimension values, a distance
                // of 1 is assumed.
                var barGap = (plotView._minDistanceInDimensionValues() ?? 1) * containerWidth;

                var space_cluster = (barGap - clusterWidth * clusterCount).Value / (clusterCount - 1);
                var fg = (clusterWidth - barGap) * 0.5;
                var spce = (clusterWidth + space_cluster) * barIndexInCluster;
                offset = (fg + spce).Value;
            }

            /*
             * 由于stackbar的类目轴为数值型，其单数据域长度为1，则barwith和宽度的比值即为表示区间宽度的数据域长度
             *
             */

            if (viewportXValue == null)
            {
                if (cartesianGroupView._xAxisView()._scaleModel._scale is ILogAxisScale)
                {
                    return domain;
                }
            }

            // widthRate scales the bar's width around the same centre; for example, rate 0.5 with
            // width 0.3 gives a span of 0.15.
            if (widthRate != null)
            {
                domain._min = (viewportXValue + offset) - (clusterWidth * widthRate * 0.5);//viewportXValue是数值段最小值在轴上的偏移量
                domain._max = (viewportXValue + offset) + (clusterWidth * widthRate * 0.5);
            }
            else
            {
                domain._min = (viewportXValue + offset) - (clusterWidth * 0.5);//viewportXValue是数值段最小值在轴上的偏移量
                domain._max = (viewportXValue + offset) + (clusterWidth * 0.5);
            }
            return domain;
        }

        /// <summary>
        /// True when the bar's lower Y bound is exactly the plot baseline, as for an unstacked bar
        /// or the first bar of a stack.
        /// </summary>
        public virtual bool _isBaseLinePoint()
        {
            IDataDomain _yDomain = _getYDomainValues();
            if (_yDomain._min == _getCartesianPlotView()._getBaseLineValue())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The max is the displayed value. The min is the previous stacked value when it exists and
        /// is not NaN, otherwise the baseline. With no display value both bounds stay null.
        /// </summary>
        public virtual IDataDomain _getYDomainValues()
        {
            INumberStackValue _displayValue = _getDisplayValue();
            ICartesianPlotView plotView = _getCartesianGroupView()._getCartesianPlotView();

            double? _max = null;
            double? _min = null;
            if (_displayValue != null)
            {
                _max = _displayValue.value;
                _min = (_displayValue.previous.HasValue && !Functions.isNaN(_displayValue.previous)) ? _displayValue.previous : plotView._getBaseLineValue();
            }

            return new _DataDomain(_min, _max);
        }

        /// <summary>
        /// All drawing of the point goes through the pipeline.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            _mPipeLine._flush(render, context);
        }

        /// <summary>
        /// Always false; hit testing here uses the pipeline and the rectangle rather than this
        /// method.
        /// </summary>
        public override bool _contains(double x, double y)
        {
            return false;
        }

        /// <summary>
        /// Each of these four getters returns the altStyle of its state's style option, or null
        /// when that option is missing.
        /// </summary>
        public IStyleOption _getAltStyleOption()
        {
            var _baseOption = this._getDataPointStyleOption();
            if (_baseOption == null)
                return null;
            return _baseOption.altStyle;
        }

        public IStyleOption _getSelectedAltStyleOption()
        {
            var _baseOption = this._getSelectedStyleOption();
            if (_baseOption == null)
                return null;
            return _baseOption.altStyle;
        }

        public IStyleOption _getUnselectedAltStyleOption()
        {
            var _baseOption = this._getUnselectedStyleOption();
            if (_baseOption == null)
                return null;
            return _baseOption.altStyle;
        }

        public IStyleOption _getHoverAltStyleOption()
        {
            var _baseOption = _getPlotView()._getHoverStyleOption();
            if (_baseOption == null)
                return null;
            return _baseOption.altStyle;
        }
    }
}
