/*
 * Base view for bar-type plots drawn on plane or radial axes. It resolves bar geometry (top and
 * bottom width, overall width, neck height, overlap) from the plot's bar option first and the
 * chart's bar option second, and caches each result on first use. It assigns each unfiltered
 * series a cluster key and an index inside that cluster, which both the width calculation and the
 * stacked-value lookup rely on. Plugin builder collections supply the bar-width policy, cluster
 * key builders, bar element render and point-space policy. The point-space policy is only assigned
 * in _layoutContent, so _getPointSpacePolicy returns null until a layout has run.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using Math = GrapeCity.DataVisualization.TypeScript.Math;

    public abstract class _BaseBarCartesianPlotView<TOwnerView, TDefinition, TData, TGroupView> :
        _BaseCartesianPlotView<TOwnerView, TDefinition, TData, TGroupView>, IBarCartesianPlotView
        where TOwnerView : class, IPlotListLayoutView
        where TDefinition : class, ICartesianPlotDefinition
        where TData : class, ICartesianPlotData
        where TGroupView : class, ICartesianGroupView
    {
        /// <summary>
        /// Lazily computed caches for the geometry getters below; null means not yet computed, and
        /// nothing in this class sets them back to null once filled.
        /// </summary>
        private double? _barWidth_;
        private double? _barBottom_;
        private double? _barTop_;
        private double? _neckHeight_;
        private double? _barOverlap_;
        /// <summary>
        /// Stacked display values keyed first by bar index in cluster and then by x value index;
        /// built on the first _getStackedValueByPoint call.
        /// </summary>
        private _Map<double, _Map<double, List<double?>>> _stackedValueMap;
        private IViewRender barPointViewRender;
        /// <summary>
        /// Assigned on every _layoutContent call; null before the first layout.
        /// </summary>
        private IPointSpacePolicy _pointSpacePolicy;

        public _BaseBarCartesianPlotView(TOwnerView ownerView, TDefinition definition, TData plotData) : base(ownerView, definition, plotData)
        {
        }

        public override IDataLabelsRender _getDataLabelsRender()
        {
            // Only plane mode uses the Cartesian label render; every other axis mode, radial and
            // radialPercent included, gets the radial bar label render.
            if (this._getAxisMode() == AxisMode.plane)
            {
                return new _CartesianDataLabelsRender(this);
            }
            return new _RadialBarDataLabelsRender();
        }

        public IPointSpacePolicy _getPointSpacePolicy()
        {
            return this._pointSpacePolicy;
        }

        private IPlotBarOption _getPlotBarOption()
        {
            return this._definition._plotConfigOption.bar;
        }

        private IBarOption _getBarOption()
        {
            return this._definition._getDvConfigOption().bar;
        }

        /// <summary>
        /// _createBarWith itself calls _barBottom and _barTop, so those two caches are filled as a
        /// side effect of the first width request.
        /// </summary>
        public double _barWidth()
        {
            if (this._barWidth_ == null)
            {
                this._barWidth_ = this._createBarWith(this._definition._getDvConfigOption(), this._definition._plotConfigOption);
            }
            return this._barWidth_.Value;
        }

        public double _barBottom()
        {
            if (this._barBottom_ == null)
            {
                this._barBottom_ = this._createBarBottom(this._definition._getDvConfigOption(), this._definition._plotConfigOption);
            }
            return this._barBottom_.Value;
        }

        public double _barTop()
        {
            if (this._barTop_ == null)
            {
                this._barTop_ = this._createBarTop(this._definition._getDvConfigOption(), this._definition._plotConfigOption);
            }
            return this._barTop_.Value;
        }

        public double _neckHeight()
        {
            if (this._neckHeight_ == null)
            {
                this._neckHeight_ = this._createNeckHeight(this._definition._getDvConfigOption(), this._definition._plotConfigOption);
            }
            return this._neckHeight_.Value;
        }

        /// <summary>
        /// Only a null plot-level overlap falls back to the chart-level value; a plot-level NaN
        /// does not fall back and ends up as 0.
        /// </summary>
        public double _barOverlap()
        {
            if (this._barOverlap_ != null)
            {
                return this._barOverlap_.Value;
            }

            IBarOption dvBarOption = this._getBarOption();
            IPlotBarOption plotBarOption = this._getPlotBarOption();
            double? overlap = plotBarOption?.overlap;
            if (overlap == null)
            {
                if (dvBarOption != null)
                {
                    overlap = dvBarOption.overlap;
                }
            }
            if (overlap == null || Functions.isNaN(overlap))
            {
                this._barOverlap_ = 0;
            }
            else
            {
                // Clamps to [-1, 1]; for example 1.5 becomes 1 and -3 becomes -1, keeping the
                // divisor in _getWidth built from a bounded overlap.
                if (overlap > 1)
                {
                    overlap = 1;
                }
                if (overlap < -1)
                {
                    overlap = -1;
                }
                this._barOverlap_ = overlap;
            }
            return this._barOverlap_.Value;
        }

        /// <summary>
        /// Starts from the wider of bottom and top, which are already clamped to [0, 1]; an
        /// explicit width can only widen that start value, never narrow it. Example: topWidth 0.3,
        /// bottomWidth 0.7, width 0.5 gives max(0.7, 0.3) = 0.7, then max(0.5, 0.7) = 0.7.
        /// </summary>
        protected virtual double _createBarWith(IConfigOption configOption, IPlotConfigOption plotConfigOption)
        {
            var plotBarOption = plotConfigOption.bar;
            double? barWidth = Math.max(this._barBottom(), this._barTop());
            var dvBarOption = configOption.bar;
            // The chart-level width is consulted only when the plot-level width is absent or NaN,
            // mirroring the plot-first order used everywhere in this class.
            if (plotBarOption != null && plotBarOption.width != null && !Functions.isNaN(plotBarOption.width))
            {
                barWidth = Math.max(plotBarOption.width, barWidth);
            }
            else if (dvBarOption != null)
            {
                if (dvBarOption.width != null)
                {
                    if (!Functions.isNaN(dvBarOption.width))
                    {
                        barWidth = Math.max(dvBarOption.width, barWidth);
                    }
                }
            }
            // The width policy chosen from the built-in builders and the plot plugins gets the
            // final say over the candidate width passed to it.
            var policy = _BuildInBarWidthOptionPolicyBuilderCollection._defaultBuildInBarWidthOptionPolicyBuilders()._barWidthOptionPolicy(this._definition._plotConfigOption.plugins, this._definition._pluginCollection);
            return policy.buildBarWidthOption(this, barWidth);
        }

        /// <summary>
        /// Fallback chain is plot topWidth, chart topWidth, plot width, chart width; the first
        /// non-null value wins. It is then clamped to [0, 1], so 1.2 becomes 1 and -0.1 becomes 0.
        /// </summary>
        protected double _createBarTop(IConfigOption configOption, IPlotConfigOption plotConfigOption)
        {
            IBarOption dvBarOption = configOption.bar;
            IPlotBarOption plotBarOption = plotConfigOption.bar;
            double? barWidth = plotBarOption?.topWidth;
            if (barWidth == null)
            {
                if (dvBarOption != null)
                {
                    barWidth = dvBarOption.topWidth;
                }
            }
            if (barWidth == null)
            {
                if (plotBarOption != null)
                {
                    barWidth = plotBarOption.width;
                }
            }
            if (barWidth == null)
            {
                if (dvBarOption != null)
                {
                    barWidth = dvBarOption.width;
                }
            }
            if (barWidth == null || Functions.isNaN(barWidth))
            {
                //设置默认值为0.8
                return 0.8d;
            }
            if (barWidth > 1)
            {
                barWidth = 1;
            }
            if (barWidth < 0)
            {
                barWidth = 0;
            }
            return barWidth.Value;
        }

        /// <summary>
        /// Same fallback chain and [0, 1] clamping as _createBarTop, but reading bottomWidth
        /// instead of topWidth.
        /// </summary>
        protected double _createBarBottom(IConfigOption configOption, IPlotConfigOption plotConfigOption)
        {
            IBarOption dvBarOption = configOption.bar;
            IPlotBarOption plotBarOption = plotConfigOption.bar;
            double? barWidth = plotBarOption?.bottomWidth;
            if (barWidth == null)
            {
                if (dvBarOption != null)
                {
                    barWidth = dvBarOption.bottomWidth;
                }
            }
            if (barWidth == null)
            {
                if (plotBarOption != null)
                {
                    barWidth = plotBarOption.width;
                }
            }
            if (barWidth == null)
            {
                if (dvBarOption != null)
                {
                    barWidth = dvBarOption.width;
                }
            }
            if (barWidth == null || Functions.isNaN(barWidth))
            {
                //设置默认值为0.8
                return 0.8d;
            }
            if (barWidth > 1)
            {
                barWidth = 1;
            }
            if (barWidth < 0)
            {
                barWidth = 0;
            }
            return barWidth.Value;
        }

        /// <summary>
        /// Plot-level neckHeight wins over chart-level; unlike the widths the result is not clamped
        /// to any range.
        /// </summary>
        protected double _createNeckHeight(IConfigOption configOption, IPlotConfigOption plotConfigOption)
        {
            IBarOption dvBarOption = configOption.bar;
            IPlotBarOption plotBarOption = plotConfigOption.bar;
            double? neckHeight = plotBarOption?.neckHeight;
            if (neckHeight == null)
            {
                if (dvBarOption != null)
                {
                    neckHeight = dvBarOption.neckHeight;
                }
            }
            if (neckHeight == null || Functions.isNaN(neckHeight))
            {
                //设置默认值为0
                return 0;
            }
            return neckHeight.Value;
        }

        /// <summary>
        /// Adds to whatever the passed map already holds rather than clearing it first.
        /// </summary>
        public void _resetClusterGroups(_Map<string, _Map<string, double>> clusterGroups)
        {
            _analysisClusterGroups(clusterGroups);
        }

        /// <summary>
        /// Each builder returned by the collection is tried in order and the first non-null key
        /// becomes the series' value key within its cluster. Within one cluster, a new value key
        /// gets the index equal to the number of keys already recorded, so keys "a", "b", "a" map
        /// to indices 0, 1, 0. Series that share a key share a slot and therefore stack.
        /// </summary>
        public void _analysisClusterGroups(_Map<string, _Map<string, double>> clusterGroups)
        {
            var clusterKeyBuilders = _BuildInClusterKeyBuilderCollection._defaultBuildInClusterKeyBuilders()._clusterKeyBuilders(this._definition._plotConfigOption.plugins, this._definition._pluginCollection);
            var func = new Func<IBarCartesianPlotView, ICartesianSeriesData, string>((plotView, seriesData) =>
            {
                foreach (var builder in clusterKeyBuilders)
                {
                    var clusterKey = builder._buildClusterKey(plotView, seriesData, this._getAxisMode());
                    if (clusterKey != null)
                    {
                        return clusterKey;
                    }
                }
                return null;
            });
            foreach (var groupView in this._getGroupViews())
            {
                foreach (var seriesView in groupView._getCartesianSeriesViews())
                {
                    // Filtered series are skipped so they neither occupy a slot in a cluster nor
                    // shift the indices of later series.
                    if (seriesView._isFiltered())
                    {
                        continue;
                    }
                    var dataSeries = seriesView._getCartesianSeriesDataModel();
                    // An empty string returned here means the series matched no configured group,
                    // so all unmatched series fall into one shared default cluster.
                    string clusterKey = this._getClusterKey(dataSeries);
                    _Map<string, double> clusterGroup;
                    if (!clusterGroups._has(clusterKey))
                    {
                        clusterGroup = new _Map<string, double>();
                        clusterGroups._set(clusterKey, clusterGroup);
                    }
                    else
                    {
                        clusterGroup = clusterGroups._get(clusterKey);
                    }
                    string valueKey = func(this, dataSeries);
                    // A series whose builders all return null is registered in no slot and gets
                    // neither a cluster nor an index assigned.
                    if (valueKey != null)
                    {
                        double barIndexInCluster;
                        if (clusterGroup._has(valueKey))
                        {
                            barIndexInCluster = clusterGroup._get(valueKey);
                        }
                        else
                        {
                            barIndexInCluster = clusterGroup._size;
                            clusterGroup._set(valueKey, barIndexInCluster);
                        }
                        ((seriesView as IBarCartesianSeriesView))._setCluster(clusterKey);
                        (seriesView as IBarCartesianSeriesView)._setBarIndexInCluster(barIndexInCluster);
                    }
                }
            }
        }

        // 获取簇的Key
        private string _getClusterKey(ICartesianSeriesData dataSeries)
        {
            // A group matches when its valueField equals the identifier of the series' y value
            // definition and either the detail value's key equals the group key, or the series has
            // no detail value and the group key is null. The first matching group in list order
            // wins.
            string cluster = null;
            var plotBar = this._getPlotBarOption();
            var groups = plotBar?.groups;
            if (groups != null && groups.Count > 0)
            {
                if (dataSeries._getCartesianGroupData()._yValueDefinition() != null)
                {
                    var valueDefinitionIdentifier = dataSeries._getCartesianGroupData()._yValueDefinition()._getIdentifier();
                    foreach (var group in groups)
                    {
                        if (group != null)
                        {
                            if (valueDefinitionIdentifier == group.valueField)
                            {
                                if (dataSeries._detailValue() != null)
                                {
                                    if (_OptionUtility._isDataEqualsConfigData(dataSeries._detailValue()._key(), group.key))
                                    {
                                        cluster = group.cluster;
                                        break;
                                    }
                                }
                            }
                            if (valueDefinitionIdentifier == group.valueField)
                            {
                                if (dataSeries._detailValue() == null)
                                {
                                    if (group.key == null)
                                    {
                                        cluster = group.cluster;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return cluster != null ? cluster : "";
        }
        //将序列相应的簇专为number,null为不归入簇
        public double? __getClusterWidth(ICartesianSeriesData dataSeries)
        {
            // Uses the same matching rules as _getClusterKey but returns the matched group's
            // width. A missing or empty groups list, or no match, gives null, and the caller then
            // falls back to the plot bar width.
            var plotBar = this._getPlotBarOption();
            var groups = plotBar?.groups;
            if (groups == null)
            {
                return null;
            }
            if (dataSeries._getCartesianGroupData()._yValueDefinition() != null)
            {
                var valueDefinitionIdentifier = dataSeries._getCartesianGroupData()._yValueDefinition()._getIdentifier();
                foreach (var group in groups)
                {
                    if (group != null)
                    {
                        if (valueDefinitionIdentifier == group.valueField)
                        {
                            if (dataSeries._detailValue() != null)
                            {
                                if (_OptionUtility._isDataEqualsConfigData(dataSeries._detailValue()._key(), group.key))
                                {
                                    return group.width;
                                }
                            }
                        }
                        if (valueDefinitionIdentifier == group.valueField)
                        {
                            if (dataSeries._detailValue() == null)
                            {
                                if (group.key == null)
                                {
                                    return group.width;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        protected override IDataLabelContainerView _createDataLabelContainerView(IDataLabelDefinition definition)
        {
            var dataLabelOption = this._getDataLabelOptionForPointView();
            // This only applies when the definition carries the very same option object used for
            // point-view labels. Because the object is changed in place, every later reader of
            // that option sees rotate instead of hide.
            if (dataLabelOption != null && dataLabelOption == definition._getDataLabelOption())
            {
                if (this._getAxisMode() == AxisMode.plane)
                {
                    if (dataLabelOption.overlappingLabels == OverlappingLabels.hide)
                    {
                        dataLabelOption.overlappingLabels = OverlappingLabels.rotate;
                    }
                }
            }
            return base._createDataLabelContainerView(definition);
        }

        /// <summary>
        /// Virtual, so subclasses may redefine what counts as a rectangle; here only plane mode
        /// does.
        /// </summary>
        public virtual bool _isRectangleBar()
        {
            if (this._getAxisMode() == AxisMode.plane)
            {
                return true;
            }
            return false;
        }

        protected override bool _isExpandAxis(IAxisView axisView)
        {
            // Only radial mode with swapped axes and an explicit scale option is checked here.
            // Expansion is refused when the scale type is not linear, when the data is not
            // category data, or when any xy encoding's x field is not a string field or is a
            // boolean field. Every other case defers to the base class.
            if (this._getAxisMode() == AxisMode.radial)
            {
                if (this._getSwapAxes())
                {
                    var axisType = ValueScaleType.linear;
                    if (axisView._getDefinition()._option.scale != null)
                    {
                        var type = axisView._getDefinition()._option.scale.type;
                        if (type != axisType)
                        {
                            return false;
                        }
                        if (!(this._data is ICartesianCategoryPlotData))
                        {
                            return false;
                        }
                        foreach (var def in this._definition._getGenericEncodingsDefinition()._getValueEncodingDefinitions())
                        {
                            var d = def as IXyValueEncodingDefinition;
                            if (d != null)
                            {
                                var xDef = d._getXFieldEncodingDefinition();
                                if (!(xDef._getXDataFieldDefinition()._getDataField() is IStringDataField) || xDef._getXDataFieldDefinition()._getDataField() is IBooleanDataField)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return base._isExpandAxis(axisView);
        }

        protected override double _xPadding()
        {
            // Only a swapped, non-plane, non-radial mode (that is, radialPercent) takes the base
            // padding; plane and radial continue below.
            if (this._getAxisMode() != AxisMode.plane)
            {
                if (this._getSwapAxes() && this._getAxisMode() != AxisMode.radial)
                {
                    return base._xPadding();
                }
            }
            if (this._xAxisView() != null)
            {
                // An ordinal x scale gets a fixed padding of 0.25; any other scale is padded
                // according to the minimum distance between x values.
                if (this._xAxisView()._scaleModel._scale is IOrdinalAxisScale)
                {
                    return 0.25;
                }
            }
            return this._getXPaddingByMinDistance();
        }

        // 矩形类图表自定义填充区间
        protected override void _analysisFitRangePadding()
        {
        }

        protected override void _afterAttachCoordinateSystem()
        {
            // The base attach runs first so the coordinate system is in place before zero is
            // injected into the percentage dimensions.
            base._afterAttachCoordinateSystem();
            this._percentageDimension();
        }

        /// <summary>
        /// For percentage plots, a 0 value is added to a group's y dimension when all its values
        /// share one sign, so the domain reaches zero. Example: values 20..80 have min 20 &gt; 0,
        /// so 0 is added and the domain becomes 0..80. The domain is computed once before adding,
        /// so at most one 0 is added per group.
        /// </summary>
        public void _percentageDimension()
        {
            if (this._isPercentage())
            {
                foreach (var groupData in this._data._getCartesianGroupsData())
                {
                    IDimension dimension = groupData._y();
                    var dimensionDomain = _CalculateDimensionDomain._calculateDomain(dimension);
                    var minValue = dimensionDomain._min;
                    if (minValue != null)
                    {
                        if (minValue > 0)
                        {
                            dimension._addValue(new _DimensionValue(0, null, null));
                        }
                    }
                    var maxValue = dimensionDomain._max;
                    if (maxValue != null)
                    {
                        if (maxValue < 0)
                        {
                            dimension._addValue(new _DimensionValue(0, null, null));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The flag becomes true only when some group lacks the relevant encoding definition (y
        /// value, or x when swapped). A later group whose dimension holds more than one value
        /// resets it to false, and it cannot turn true again from a dimension alone, so the result
        /// depends on group order.
        /// </summary>
        public bool _isPie()
        {
            if (this._getAxisMode() == AxisMode.plane)
            {
                return false;
            }
            bool isPie = false;
            foreach (var groupData in this._data._getCartesianGroupsData())
            {
                var dimension = this._getSwapAxes() ? groupData._y() : groupData._x();
                IEncodingDefinition encodingDefinition = this._getSwapAxes() ? groupData._xEncodingDefinition() : groupData._yValueDefinition();
                if (encodingDefinition == null)
                {
                    isPie = true;
                }
                else if (dimension != null)
                {
                    isPie = dimension._dimensionValues().Count <= 1 && isPie;
                }
            }
            if (!isPie)
            {
                return false;
            }

            // Even with the flag set, the plot is treated as a pie only when the bar extension
            // reports exactly one cluster.
            return _BarExtension._barExtension(_cartesianCoordinateSystemView())._cluster() == 1;
        }

        public IViewRender _getBarPointViewRender()
        {
            // Built once for the bar element plugin name and reused for every bar point
            // afterwards.
            if (this.barPointViewRender == null)
            {
                this.barPointViewRender = _BuildInViewRenderBuilderCollection._defaultBuildInViewRenderBuilders()._viewRender(Plugin_Name.BarElement, this, this._definition._plotConfigOption.plugins, this._definition._pluginCollection);
            }
            return this.barPointViewRender;
        }

        /// <summary>
        /// Returns null when there are no series views. A missing minimum distance counts as 1. The
        /// divisor clusterCount + overlap − overlap·clusterCount equals clusterCount·(1 − overlap)
        /// + overlap. Example: distance 1, barWidth 0.8, clusterCount 2: overlap 0 gives 0.8 / 2 =
        /// 0.4, overlap 0.5 gives 0.8 / 1.5 ≈ 0.533, overlap 1 gives 0.8 / 1 = 0.8.
        /// </summary>
        public double? _getWidth(double clusterCount, double barWidth)
        {
            if (this._getSeriesViewCount() <= 0)
            {
                return null;
            }

            var minDistance = this._minDistanceInDimensionValues();
            if (minDistance == null)
            {
                minDistance = 1;
            }
            var valueWidth = minDistance * barWidth;
            double overlapGap = clusterCount + this._barOverlap() - this._barOverlap() * clusterCount;
            if (valueWidth == null)
            {
                return null;
            }
            return valueWidth.Value / overlapGap;
        }

        public override void _initAxis()
        {
            base._initAxis();

            // In both radial modes, radial axes keep all their labels unless the axes are swapped.
            if (this._getAxisMode() == AxisMode.radial || this._getAxisMode() == AxisMode.radialPercent)
            {
                this._axisViews.radialAxes.forEach(axis =>
                {
                    if (!this._getSwapAxes())
                    {
                        axis._getCalculatedLabelOption().autoHide = false;
                    }
                });

                // With swapped axes, r collects the largest (outer − whole) / fanCoefficient over
                // all series, where outer uses the bar's own width and whole uses width 1.
                // Example: distance 1, clusterCount 1, overlap 0, width 0.8 gives outer 0.8 and
                // whole 1, so the numerator is −0.2.
                if (this._getSwapAxes())
                {
                    var r = Number.NaN;

                    var barExtension = _BarExtension._barExtension(this._cartesianCoordinateSystemView());
                    foreach (var groupView in this._getGroupViews())
                    {
                        foreach (var seriesView in groupView._getCartesianSeriesViews())
                        {
                            var xAxisView = this._horizontalAxisView();
                            // Series are measured only when the horizontal axis is missing or not
                            // logarithmic; with a log axis no coefficient is produced.
                            if (xAxisView == null || xAxisView != null && !(xAxisView._scaleModel._scale is ILogAxisScale))
                            {
                                var cluster = (seriesView as IBarCartesianSeriesView)._getCluster();
                                var width = this.__getClusterWidth(seriesView._getCartesianSeriesDataModel());
                                // A group width that is null or NaN is replaced by the plot's
                                // resolved bar width.
                                if (Functions.isNaN(width) || width == null)
                                {
                                    width = this._barWidth();
                                }
                                var outerWidth = this._getWidth(barExtension._clusterCount(cluster), width.Value);
                                var wholeWidth = this._getWidth(barExtension._clusterCount(cluster), (double)1);

                                if (outerWidth != null && wholeWidth != null)
                                {
                                    var radiusCoefficientByMinDistance = (double)(outerWidth - wholeWidth) / Global_Constants.fanCoefficient;
                                    if (Functions.isNaN(r))
                                    {
                                        r = radiusCoefficientByMinDistance;
                                    }
                                    else if (r < radiusCoefficientByMinDistance)
                                    {
                                        r = radiusCoefficientByMinDistance;
                                    }
                                }
                            }
                        }
                    }

                    //如果r为Nan值,根据类别轴，系列个数和图表绘绘图区的大小计算出来一个R
                    if (Functions.isNaN(r))
                    {
                        // In radial mode each group's horizontal axis radius offset is compared
                        // with r. In radialPercent mode r is written into each group's axis as its
                        // radius offset. Both branches cast the axis to IRadialAxisView.
                        foreach (var groupView in this._getGroupViews())
                        {
                            var verticalAxisView = groupView._horizontalAxisView() as IRadialAxisView;
                            if (this._getAxisMode() == AxisMode.radial)
                            {
                                if (r < verticalAxisView._getRadiusOffset())
                                {
                                    r = verticalAxisView._getRadiusOffset();
                                }
                            }
                            else
                            {
                                verticalAxisView._setRadiusOffset(r);
                            }
                        }
                    }
                }
            }
        }

        public override double _xAxisDirection(double value)
        {
            // Non-pie plots keep the base direction. For a pie, values above the x origin point
            // one way and values at or below it the other, and a reversed scale swaps them.
            // Example: origin 0, value 0 gives −1; with a reversed scale it gives 1.
            if (!this._isPie())
            {
                return base._xAxisDirection(value);
            }
            bool reversed = this._xAxisView()._scaleModel._getReversed();
            var direction = true;
            var xOrigin = this._xOrigin();
            if (value <= xOrigin)
            {
                direction = false;
            }
            if (reversed)
            {
                direction = direction == false;
            }
            if (direction)
            {
                return 1;
            }
            return -1;
        }

        public List<double?> _getStackedValueByPoint(IBarCartesianPointView pointView)
        {
            // The map is built once by walking every group view and is not rebuilt later, so it
            // reflects the point views present at the first call.
            if (this._stackedValueMap == null)
            {
                this._stackedValueMap = new _Map<double, _Map<double, List<double?>>>();
                this._traverseCartesianGroupView<ITraverseContext>(new ITraverseCallbackWithContext<ICartesianGroupView, ITraverseContext>(this._setGroupStackedValue), null);
            }
            double barIndexInCluster = (pointView._getCartesianSeriesView() as IBarCartesianSeriesView)._getBarIndexInCluster();
            // Points in series that share a bar index in cluster read the same map, so the list
            // holds the display values of every series stacked on that bar at this x position. It
            // returns null when there is no entry or the point has no x value index.
            var valueMap = this._stackedValueMap._get(barIndexInCluster);
            var xValueIndex = pointView._getXValueIndex();
            if (valueMap != null && xValueIndex != null)
            {
                return valueMap._get(xValueIndex.Value);
            } return null;
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var plugins = this._definition._plotConfigOption.plugins;
            var pluginCollection = this._definition._pluginCollection;
            // The policy is rebuilt before the base layout runs so that point placement during
            // this layout uses a policy made from the current plugins.
            this._pointSpacePolicy = _BuildInPointSpacePolicyBuilderCollection._buildInPointSpacePolicyBuilders()._pointSpacePolicy(this, plugins, pluginCollection);
            base._layoutContent(render, rectangle, context);
        }

        // 设置堆叠值
        private void _setGroupStackedValue(ICartesianGroupView ownerView, ITraverseContext context)
        {
            // Values are appended in series traversal order, and points without a display value
            // are skipped, so a list position does not always match a series position. A list is
            // still created for any point that has an x index, even when it adds no value.
            foreach (var seriesView in ownerView._getCartesianSeriesViews())
            {
                double barIndexInCluster = (seriesView as IBarCartesianSeriesView)._getBarIndexInCluster();
                var valueMap = this._stackedValueMap._get(barIndexInCluster);
                if (valueMap == null)
                {
                    valueMap = new _Map<double, List<double?>>();
                    this._stackedValueMap._set(barIndexInCluster, valueMap);
                }
                double? xValueIndex = null;
                foreach (var view in seriesView._getCartesianPointViews())
                {
                    xValueIndex = view._getXValueIndex();
                    if (xValueIndex != null)
                    {
                        var valueList = valueMap._get(xValueIndex.Value);
                        if (valueList == null)
                        {
                            valueList = new List<double?>();
                            valueMap._set(xValueIndex.Value, valueList);
                        }
                        var displayValue = view._getDisplayValue();
                        if (displayValue != null)
                        {
                            valueList.push(displayValue.value);
                        }
                    }
                }
            }
        }
    }
}
