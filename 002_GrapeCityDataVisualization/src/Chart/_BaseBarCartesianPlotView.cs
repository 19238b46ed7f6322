/*
 * Base view for bar-style plots on cartesian, radial and polygonal axes. It works out bar geometry
 * (width, top and bottom widths, neck height, overlap) by reading the plot-level bar option first
 * and the global config bar option second, and caches each result on first use. It gives each
 * visible series a cluster name and an index inside that cluster, turns those into per-bar widths
 * scaled by the smallest distance between dimension values, and shrinks radial axis offsets to
 * fit. _layoutContent rebuilds the point space policy before base layout runs.
 * _getStackedValueByPoint builds its stack map once and relies on bar indices already set by
 * _analysisClusterGroups.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Functions;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseBarCartesianPlotView<TOwnerView, TDefinition, TData, TGroupView> : _BaseCartesianPlotView<TOwnerView, TDefinition, TData, TGroupView>,
        IBarCartesianPlotView
        where TOwnerView : class, IPlotListLayoutView
        where TDefinition : class, ICartesianPlotDefinition
        where TData : class, ICartesianPlotData
        where TGroupView : class, ICartesianGroupView
    {
        public _BaseBarCartesianPlotView(TOwnerView ownerView, TDefinition definition, TData plotData) : base(ownerView, definition, plotData)
        {
        }

        /// <summary>
        /// Picks the label renderer by axis mode: Cartesian mode gets a renderer bound to this
        /// view, and every other mode gets the radial bar renderer.
        /// </summary>
        public override IDataLabelsRender _getDataLabelsRender()
        {
            if (this._getAxisMode() == AxisMode.Cartesian)
            {
                return new _CartesianDataLabelsRender(this);
            }
            return new _RadialBarDataLabelsRender();
        }

        #region 布局相关
        /// <summary>
        /// Cache for _barWidth. It is filled on the first call and never cleared here, so option
        /// changes made after that call are not picked up.
        /// </summary>
        private double? _barWidth1;
        public double _barWidth()
        {
            if (!this._barWidth1.HasValue)
            {
                this._barWidth1 = this._createBarWith(this._definition._getDvConfigOption(), this._definition._plotConfigOption);
            }

            return this._barWidth1.Value;
        }
        /// <summary>
        /// Cache for _barBottom, filled on first call by _createBarBottom and never cleared here.
        /// </summary>
        private double? _barBtm;
        public double _barBottom()
        {
            if (!this._barBtm.HasValue)
            {
                this._barBtm = this._createBarBottom(this._definition._getDvConfigOption(), this._definition._plotConfigOption);
            }

            return this._barBtm.Value;
        }
        /// <summary>
        /// Cache for _barTop, filled on first call by _createBarTop and never cleared here.
        /// </summary>
        private double? _barTp;
        public double _barTop()
        {
            if (!this._barTp.HasValue)
            {
                this._barTp = this._createBarTop(this._definition._getDvConfigOption(), this._definition._plotConfigOption);
            }

            return this._barTp.Value;
        }
        /// <summary>
        /// A funnel draws its bars narrowing from the bottom width to the top width.
        /// </summary>
        public virtual bool _isFunnel()
        {
            // Both values are already clamped to [0, 1] and both default to 0.4. An unconfigured
            // bar is therefore not a funnel, while bottom 0.8 with top 0.4 is.
            return this._barBottom() != this._barTop();
        }
        /// <summary>
        /// Cache for _neckHeight. Unlike the width values, this one is not clamped.
        /// </summary>
        private double? _nck;
        public double _neckHeight()
        {
            if (!this._nck.HasValue)
            {
                this._nck = this._createNeckHeight(this._definition._getDvConfigOption(), this._definition._plotConfigOption);
            }

            return this._nck.Value;
        }
        private double? _barOverlap1;
        /// <summary>
        /// Set by _layoutContent on every layout, so it stays null until the first layout has run.
        /// </summary>
        private IPointSpacePolicy _pointSpacePolicy;

        public IPointSpacePolicy _getPointSpacePolicy()
        {
            return this._pointSpacePolicy;
        }
        /// <summary>
        /// Reads the plot-level overlap, then the global one. A missing or NaN value gives 0, and
        /// anything else is clamped to [-1, 1], so 1.5 becomes 1 and -3 becomes -1. The result is
        /// cached on first call.
        /// </summary>
        public double _barOverlap()
        {
            if (this._barOverlap1 != null)
            {
                return this._barOverlap1.Value;
            }

            var designOption = this._designOption();
            var option = this._option();
            double? value = designOption?.overlap;
            if (value == null && option != null)
            {
                value = option.overlap;
            }

            if (value == null || isNaN(value.Value))
            {
                this._barOverlap1 = 0;
            }
            else
            {
                if (value > 1)
                {
                    value = 1;
                }

                if (value < -1)
                {
                    value = -1;
                }

                this._barOverlap1 = value.Value;
            }

            return this._barOverlap1.Value;
        }

        /// <summary>
        /// Plot-level bar option; it takes priority over the global one wherever both are read.
        /// </summary>
        private IPlotBarOption _designOption()
        {
            return this._definition._plotConfigOption.bar;
        }

        /// <summary>
        /// Global config bar option; it is used as the fallback when the plot-level value is
        /// missing.
        /// </summary>
        private IBarOption _option()
        {
            return this._definition._getDvConfigOption().bar;
        }

        /// <summary>
        /// Starts from the larger of the bottom and top widths. It then raises that value to the
        /// plot-level width if one is set and not NaN, or otherwise to the global width. For
        /// example, bottom 0.6, top 0.3 and width 0.5 give 0.6. The width policy chosen from the
        /// plugins then produces the final value. Calling _barBottom and _barTop here fills their
        /// caches, and neither of them calls back into _barWidth.
        /// </summary>
        protected virtual double _createBarWith(IConfigOption configOption, IPlotConfigOption plotConfigOption)
        {
            double? maxValue = null;

            var option = configOption.bar;
            maxValue = Math.max(this._barBottom(), this._barTop());

            var designOption = plotConfigOption.bar;
            if (designOption != null && (designOption.width != null) && !isNaN(designOption.width))
            {
                maxValue = Math.max(designOption.width, maxValue);
            }
            else if (option != null && (option.width != null) && !isNaN(option.width))
            {
                maxValue = Math.max(option.width, maxValue);
            }

            // The policy that turns the merged maximum into the returned width is picked from the
            // plot plugins and the plugin collection.
            return _BuildInBarWidthOptionPolicyBuilderCollection._defaultBuildInBarWidthOptionPolicyBuilders()._barWidthOptionPolicy(_definition._plotConfigOption.plugins, _definition._pluginCollection).buildBarWidthOption(this, maxValue);
        }

        /// <summary>
        /// Resolves the top width in this order: plot topWidth, global topWidth, plot width, global
        /// width. Missing or NaN gives 0.4, and the result is clamped to [0, 1]. For example, a
        /// plot width of 1.3 with no topWidth returns 1.
        /// </summary>
        protected double _createBarTop(IConfigOption configOption, IPlotConfigOption plotConfigOption)
        {
            var option = configOption.bar;
            var designOption = plotConfigOption.bar;
            double? value = designOption?.topWidth;
            if (value == null)
            {
                value = option?.topWidth;
            }

            if (value == null && designOption != null)
            {
                value = designOption.width;
            }

            if (value == null && option != null)
            {
                value = option.width;
            }

            if (value == null || isNaN(value))
            {
                // Same default as _createBarBottom, so the top and bottom widths match unless one
                // of them is configured.
                return 40 / 100.0;
            }

            if (value > 1)
            {
                value = 1;
            }

            if (value < 0)
            {
                value = 0;
            }

            return value.Value;
        }

        /// <summary>
        /// Resolves the bottom width in this order: plot bottomWidth, global bottomWidth, plot
        /// width, global width. Missing or NaN gives 0.4, and the result is clamped to [0, 1], so
        /// -0.2 becomes 0.
        /// </summary>
        protected double _createBarBottom(IConfigOption configOption, IPlotConfigOption plotConfigOption)
        {
            var option = configOption.bar;
            var designOption = plotConfigOption.bar;
            double? value = designOption?.bottomWidth;
            if (value == null)
            {
                value = option?.bottomWidth;
            }

            if (value == null && designOption != null)
            {
                value = designOption.width;
            }

            if (value == null && option != null)
            {
                value = option.width;
            }

            if (value == null || isNaN(value))
            {
                return 40 / 100.0;
            }

            if (value > 1)
            {
                value = 1;
            }

            if (value < 0)
            {
                value = 0;
            }

            return value.Value;
        }

        /// <summary>
        /// Reads the plot-level neckHeight, then the global one. Missing or NaN gives 0, and any
        /// other value is returned unclamped.
        /// </summary>
        protected double _createNeckHeight(IConfigOption configOption, IPlotConfigOption plotConfigOption)
        {
            var option = configOption.bar;
            var designOption = plotConfigOption.bar;
            double? value = designOption?.neckHeight;
            if (value == null)
            {
                value = option?.neckHeight;
            }

            if (value == null || isNaN(value))
            {
                return 0;
            }

            return value.Value;
        }
        #endregion

        #region Cluster
        /// <summary>
        /// Fills the caller's map in place. Clusters and keys already in the map are reused, and
        /// new indices continue from the existing sizes.
        /// </summary>
        public void _resetClusterGroups(
            _Map<string, _Map<string, double>> clusterGroups)
        {
            this._analysisClusterGroups(clusterGroups);
        }

        /// <summary>
        /// For each non-filtered series it finds the cluster name ("" when no group matches) and
        /// creates that cluster's key map if needed. It then builds a key with the first builder
        /// that returns non-null. A new key gets the map's current size as its index, so keys are
        /// numbered 0, 1, 2 in first-seen order. A repeated key reuses its index, which places
        /// those series in the same bar slot.
        /// </summary>
        public void _analysisClusterGroups(
            _Map<string, _Map<string, double>> clusterGroups)
        {
            var builders =
                _BuildInClusterKeyBuilderCollection._defaultBuildInClusterKeyBuilders()._clusterKeyBuilders(
                    this._definition._plotConfigOption.plugins,
                    this._definition._pluginCollection);

            // Builder order decides the key, because the first non-null result wins. Returns null
            // when no builder produces a key.
            Func<IBarCartesianPlotView, ICartesianSeriesData, string> seriesViewKey = (
                (plotView, seriesData) =>
                {
                    foreach (var builder in builders)
                    {
                        var result = builder._buildClusterKey(plotView, seriesData, this._getAxisMode());
                        if (result != null)
                        {
                            return result;
                        }
                    }

                    return null;
                }
            );

            string cluster = default;

            foreach (var groupView in this._getGroupViews())
            {
                foreach (var seriesView in groupView._getCartesianSeriesViews())
                {
                    // Filtered series are skipped, so they use up no index and leave gaps out of
                    // the numbering.
                    if (seriesView._isFiltered())
                    {
                        continue;
                    }

                    var data = seriesView._getCartesianSeriesDataModel();
                    {
                        cluster = this._getCluster(data);
                        if (!clusterGroups._has(cluster))
                        {
                            clusterGroups._set(cluster, new _Map<string, double>());
                        }

                        var clusterCategoryGroups = clusterGroups._get(cluster);

                        var categoryIndexKey = seriesViewKey(this, data);
                        // A series whose key is null gets no cluster or index assigned here and
                        // keeps whatever values it had before.
                        if (categoryIndexKey != null)
                        {
                            double index;

                            if (clusterCategoryGroups._has(categoryIndexKey))
                            {
                                index = clusterCategoryGroups._get(categoryIndexKey);
                            }
                            else
                            {
                                // For example, the keys "a", "b", "a" get the indices 0, 1, 0.
                                index = clusterCategoryGroups._size;
                                clusterCategoryGroups._set(categoryIndexKey, index);
                            }

                            (seriesView as IBarCartesianSeriesView)._setCluster(cluster);
                            (seriesView as IBarCartesianSeriesView)._setBarIndexInCluster(index);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the plot-level groups are consulted. A group matches when its valueField equals the
        /// identifier of the series' y value definition. For a series with a detail value, the
        /// group key must also equal the detail key. For a series without one, the group must have
        /// no key. The first match wins.
        /// </summary>
        private string _getCluster(ICartesianSeriesData seriesData)
        {
            string cluster = null;

            var option = this._designOption();
            var options = option != null ? option.groups : null;

            if (options != null && options.Count > 0)
            {
                if (seriesData._getCartesianGroupData()._yValueDefinition() != null)
                {
                    var groupUID = seriesData._getCartesianGroupData()._yValueDefinition()._getIdentifier();

                    foreach (var item in options)
                    {
                        if (item != null && groupUID == item.valueField)
                        {
                            // A keyless group never matches a series that has a detail value, even
                            // when the valueField is equal.
                            if (seriesData._detailValue() != null && _OptionUtility._isDataEqualsConfigData(seriesData._detailValue()._key(), item.key))
                            {
                                cluster = item.cluster;
                                break;
                            }
                            else if (groupUID == item.valueField)
                            {
                                if (!(seriesData._detailValue() != null))
                                {
                                    if (item.key == default)
                                    {
                                        cluster = item.cluster;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (cluster != null)
            {
                return cluster;
            }

            // Every unmatched series shares the "" cluster.
            return "";
        }

        /// <summary>
        /// Uses the same matching rules as _getCluster and returns the width of the first matching
        /// group. Returns null when there are no groups, no y value definition, or no match; the
        /// caller then falls back to _barWidth.
        /// </summary>
        public double? __getClusterWidth(ICartesianSeriesData dataSeries)
        {
            var option = this._designOption();
            var options = option != null ? option.groups : null;
            if (options == null)
            {
                return null;
            }

            if (dataSeries._getCartesianGroupData()._yValueDefinition() != null)
            {
                var groupUID = dataSeries._getCartesianGroupData()._yValueDefinition()._getIdentifier();

                foreach (var item in options)
                {
                    if (item != null && groupUID == item.valueField)
                    {
                        if (dataSeries._detailValue() != null && _OptionUtility._isDataEqualsConfigData(dataSeries._detailValue()._key(), item.key))
                        {
                            return item.width;
                        }
                        else if (groupUID == item.valueField)
                        {
                            if (!(dataSeries._detailValue() != null))
                            {
                                if (item.key == default)
                                {
                                    return item.width;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        #endregion

        /// <summary>
        /// In Cartesian mode, when the point label option is the same object as the definition's
        /// option, an Auto overlap setting is changed to Hide before the base container is built.
        /// This edits the shared option object, so later reads also see Hide.
        /// </summary>
        protected override IDataLabelContainerView _createDataLabelContainerView(IDataLabelDefinition definition)
        {
            var option = this._getDataLabelOptionForPointView();
            if (option != null && option == definition._getDataLabelOption())
            {
                if (this._getAxisMode() == AxisMode.Cartesian)
                {
                    if (option.overlappingLabels == OverlappingLabels.Auto)
                    {
                        option.overlappingLabels = OverlappingLabels.Hide;
                    }
                }
            }

            return base._createDataLabelContainerView(definition);
        }

        /// <summary>
        /// Bars are drawn as rectangles only in Cartesian mode.
        /// </summary>
        public virtual bool _isRectangleBar()
        {
            return this._getAxisMode() == AxisMode.Cartesian;
        }

        /// <summary>
        /// In radial mode without swapped axes, axis expansion is turned off in three cases: a
        /// logarithmic scale, category plot data, or any xy value encoding whose x field is neither
        /// a string nor a boolean field. Encodings that are not xy are skipped, and all other cases
        /// defer to the base class.
        /// </summary>
        protected override bool _isExpandAxis(IAxisView axisView)
        {
            if (this._getAxisMode() == AxisMode.Radial)
            {
                if (!this._getSwapAxes())
                {
                    if (axisView._getDefinition()._option.scale?.type == ValueScaleType.Logarithmic)
                    {
                        return false;
                    }

                    if (this._data is ICartesianCategoryPlotData)
                    {
                        return false;
                    }

                    foreach (var item in this._definition._getGenericEncodingsDefinition()._getValueEncodingDefinitions())
                    {
                        var definition = (item is IXyValueEncodingDefinition) ? (IXyValueEncodingDefinition)item : null;
                        if (definition != null)
                        {
                            var encoding = definition._getXFieldEncodingDefinition();
                            if ((encoding._getXDataFieldDefinition()._getDataField() is IStringDataField) || encoding._getXDataFieldDefinition()._getDataField() is IBooleanDataField)
                            {
                                continue;
                            }

                            // The first xy encoding with a field that is neither string nor
                            // boolean settles the answer as false.
                            return false;
                        }
                    }
                }

            }

            return base._isExpandAxis(axisView);
        }

        /// <summary>
        /// For Cartesian, polygonal, or radial mode without swapped axes, an ordinal x scale gets
        /// 0.5, which is half a category on each side. Other scales get padding from the minimum
        /// distance between values, and all remaining modes use the base padding.
        /// </summary>
        protected override double _xPadding()
        {
            var axisMode = this._getAxisMode();
            if (axisMode == AxisMode.Cartesian
                || axisMode == AxisMode.Polygonal
                || (axisMode == AxisMode.Radial && !this._getSwapAxes()))
            {
                IOrdinalAxisScale xScale = null;

                if (this._xAxisView() != null)
                {
                    xScale = this._xAxisView()._scaleModel._scale as IOrdinalAxisScale;
                    if (xScale != null)
                    {
                        return 0.5;
                    }
                }

                return this._getXPaddingByMinDistance();
            }

            return base._xPadding();
        }

        /// <summary>
        /// Empty override, so whatever the base class does at this step is replaced with nothing
        /// for bar plots.
        /// </summary>
        protected override void _analysisFitRangePadding()
        {
        }

        /// <summary>
        /// Runs the base attach first and only then adds zero values for percentage plots.
        /// </summary>
        protected override void _afterAttachCoordinateSystem()
        {
            base._afterAttachCoordinateSystem();
            this._percentageDimension();
        }

        /// <summary>
        /// For percentage plots, it adds a zero value to each group's y dimension when all values
        /// are positive (min &gt; 0) or all are negative (max &lt; 0). The domain then reaches
        /// zero, so values 20 to 80 become a 0 to 80 domain. At most one of the two checks can add
        /// a value per group.
        /// </summary>
        public void _percentageDimension()
        {
            if (this._isPercentage())
            {
                foreach (var groupData in this._data._getCartesianGroupsData())
                {
                    var yDim = groupData._y();
                    var domain = _CalculateDimensionDomain._calculateDomain(yDim);
                    var min = domain._min;
                    if (min != default)
                    {
                        if (min > 0)
                        {
                            yDim._addValue(new _DimensionValue(0, default, default));
                        }
                    }

                    var max = domain._max;
                    if (max != default)
                    {
                        if (max < 0)
                        {
                            yDim._addValue(new _DimensionValue(0, default, default));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Never true in Cartesian mode. In other modes it needs two things. First, at least one
        /// group must lack its angular encoding (x, or the y value definition when axes are
        /// swapped) or have at most one distinct value in that dimension. Second, the coordinate
        /// system must have exactly one cluster.
        /// </summary>
        public bool _isPie()
        {
            if (this._getAxisMode() == AxisMode.Cartesian)
            {
                return false;
            }

            var bm = false;
            foreach (var item in this._data._getCartesianGroupsData())
            {
                var dim = this._getSwapAxes() ? item._y() : item._x();
                if (this._getSwapAxes() ? (item._yValueDefinition() == default) : (item._xEncodingDefinition() == null))
                {
                    bm = true;
                    continue;
                }

                if (!(dim == null))
                {
                    var dimValues = dim._dimensionValues();
                    // This is parsed as (count <= 1 || bm) ? true : false, so once bm becomes true
                    // it stays true for the remaining groups.
                    bm = dimValues.Count <= 1 || bm ? true : false;
                }
            }

            if (!bm)
            {
                return false;
            }

            return _BarExtension._barExtension(this._cartesianCoordinateSystemView())._cluster() == 1;
        }

        /// <summary>
        /// Render for bar points, built once on first use from the plugin-selected builders and
        /// then reused.
        /// </summary>
        private IViewRender _barPointViewRender;
        public IViewRender _getBarPointViewRender()
        {
            if (this._barPointViewRender == null)
            {
                this._barPointViewRender = _BuildInViewRenderBuilderCollection._defaultBuildInViewRenderBuilders()._viewRender("", this, this._definition._plotConfigOption.plugins, this._definition._pluginCollection);
            }

            return this._barPointViewRender;
        }

        /// <summary>
        /// Computes minDistance * barWidth / (n + overlap - overlap * n) for n clusters, using a
        /// minimum distance of 1 when none exists. With distance 1, width 0.8 and 3 clusters,
        /// overlap 0 gives 0.8 / 3 ≈ 0.267 and overlap 0.5 gives 0.8 / 2 = 0.4. Returns null when
        /// there are no series views.
        /// </summary>
        public double? _getWidth(double clusterCount, double barWidth)
        {
            if (this._getSeriesViewCount() <= 0)
            {
                return null;
            }

            var orderedMinValue = this._minDistanceInDimensionValues();

            if (!orderedMinValue.HasValue)
            {
                orderedMinValue = 1;
            }

            var widthWithCluster = orderedMinValue * barWidth;

            // With overlap 1 the divisor is 1, so all clusters share one slot. With overlap -1 and
            // 3 clusters the divisor is 5.
            var stackClusterWidth = clusterCount + this._barOverlap() - this._barOverlap() * clusterCount;

            if (widthWithCluster == null)
            {
                return null;
            }

            return widthWithCluster.Value / stackClusterWidth;
        }

        /// <summary>
        /// After base axis setup in radial or polygonal mode without swapped axes, each series gets
        /// a value of (bar width - full slot width) / 2. Series are skipped when the horizontal
        /// axis uses a log scale. The largest of these values is kept. For example, width 0.4, one
        /// cluster and distance 1 give (0.4 - 1) / 2 = -0.3.
        /// </summary>
        public override void _initAxis()
        {
            double maxBarWidth = default;
            base._initAxis();

            if (this._getAxisMode() == AxisMode.Radial || this._getAxisMode() == AxisMode.Polygonal)
            {
                if (!this._getSwapAxes())
                {
                    var width = double.NaN;
                    {
                        var barExtension = _BarExtension._barExtension(this._cartesianCoordinateSystemView());
                        foreach (var groupView in this._getGroupViews())
                        {
                            foreach (var seriesView in groupView._getCartesianSeriesViews())
                            {
                                var xaxisView = this._horizontalAxisView();

                                if (xaxisView == null || xaxisView._scaleModel._scale is ILogAxisScale == false)
                                {
                                    var cluster = (seriesView as IBarCartesianSeriesView)._getCluster();
                                    var clusterWidth = this.__getClusterWidth(seriesView._getCartesianSeriesDataModel());
                                    // A missing or NaN group width falls back to the plot bar
                                    // width.
                                    if (isNaN(clusterWidth) || clusterWidth == default)
                                    {
                                        clusterWidth = this._barWidth();
                                    }

                                    var clusterCount = barExtension._clusterCount(cluster);
                                    var barWidthValue = this._getWidth(clusterCount, clusterWidth.Value);
                                    // Passing 1 as the bar width gives the full slot width, which
                                    // the bar width is measured against.
                                    var gapWidthValue = this._getWidth(clusterCount, 1);

                                    if (barWidthValue != null && gapWidthValue != null)
                                    {
                                        double? minBarWidthValue = (barWidthValue.Value - gapWidthValue.Value) / 2;
                                        if (isNaN(width))
                                        {
                                            width = minBarWidthValue.Value;
                                        }
                                        else if (width < minBarWidthValue)
                                        {
                                            width = minBarWidthValue.Value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Lowers each group's radius offset to the computed value only when that value
                    // is smaller than the current offset.
                    if (!isNaN(width))
                    {
                        foreach (var groupView in this._getGroupViews())
                        {
                            var yAxis = groupView._horizontalAxisView();
                            // Expects each group's horizontal axis to be a radial axis view; the
                            // direct cast throws InvalidCastException for any other view.
                            var yAxisRadialView = (IRadialAxisView)yAxis;
                            maxBarWidth = yAxisRadialView._getRadiusOffset();
                            if (width < maxBarWidth)
                            {
                                yAxisRadialView._setRadiusOffset(width);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Non-pie plots use the base direction. For a pie with a non-reversed x scale, values at
        /// or below the origin return -1 and values above it return 1. A reversed scale swaps these
        /// signs.
        /// </summary>
        public override double _xAxisDirection(double value)
        {
            if (!this._isPie())
            {
                return base._xAxisDirection(value);
            }

            var reversed = this._xAxisView()._scaleModel._getReversed();

            bool flag = true;
            double position = this._xOrigin();
            if (value <= position)
            {
                flag = false;
            }
            if (!reversed)
            {
                flag = flag == false;
            }

            if (flag)
            {
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// Maps a bar index within a cluster to a map from x value index to the display values of
        /// the points stacked there. It is built once on first request and not rebuilt afterwards.
        /// </summary>
        private _Map<double, _Map<double, List<double?>>> _stackedCategoryGroup;
        /// <summary>
        /// Returns the display values of every point that shares this point's bar index and x value
        /// index, in traversal order. Returns null when no such group exists or the point has no x
        /// index. Bar indices must be set before the first call, because the map is built only
        /// once.
        /// </summary>
        public List<double?> _getStackedValueByPoint(IBarCartesianPointView pointView)
        {
            if (this._stackedCategoryGroup == null)
            {
                this._stackedCategoryGroup = new _Map<double, _Map<double, List<double?>>>();
                // Builds the whole map in one pass over the group views before the first lookup.
                this._traverseCartesianGroupView<ITraverseContext>(this._traverseCartesianGroupViewForCalculatingYScaleCallback2, null);
            }

            {
                var key = (pointView._getCartesianSeriesView() as IBarCartesianSeriesView)._getBarIndexInCluster();
                var categoryGroup = this._stackedCategoryGroup._get(key);
                if (categoryGroup != null)
                {
                    var xValue = pointView._getXValueIndex();
                    if (xValue != null)
                    {
                        return categoryGroup._get(xValue.Value);
                    }
                }
            }

            return default;
        }

        /// <summary>
        /// Builds a new point space policy before each base layout, so the policy is in place while
        /// the base layout runs.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var plugins = this._definition._plotConfigOption.plugins;
            {
                var pluginCollection = this._definition._pluginCollection;
                this._pointSpacePolicy = _BuildInPointSpacePolicyBuilderCollection._buildInPointSpacePolicyBuilders()._pointSpacePolicy(this, plugins, pluginCollection);
            }
            base._layoutContent(render, rectangle, context);
        }

        /// <summary>
        /// For each series, it picks the inner map by the series' bar index and appends each
        /// point's display value under its x value index. Points without an x index or without a
        /// display value are skipped. For example, two series with bar index 0 and values 5 and 7
        /// at x index 2 produce [5, 7].
        /// </summary>
        private void _traverseCartesianGroupViewForCalculatingYScaleCallback2(ICartesianGroupView group, ITraverseContext _t)
        {
            double? categoryIndex = default;

            foreach (var series in group._getCartesianSeriesViews())
            {
                {
                    var clusterIndex = (series as IBarCartesianSeriesView)._getBarIndexInCluster();
                    var categoryGroup = this._stackedCategoryGroup._get(clusterIndex);
                    if (categoryGroup == null)
                    {
                        categoryGroup = new _Map<double, List<double?>>();
                        this._stackedCategoryGroup._set(clusterIndex, categoryGroup);
                    }

                    foreach (var pointData in series._getCartesianPointViews())
                    {
                        categoryIndex = pointData._getXValueIndex();

                        if (categoryIndex != null)
                        {
                            var values = categoryGroup._get(categoryIndex.Value);
                            if (values == null)
                            {
                                values = new List<double?>();
                                categoryGroup._set(categoryIndex.Value, values);
                            }

                            var dsp = pointData._getDisplayValue();
                            if (dsp != null)
                            {
                                values.push(dsp.value);
                            }
                        }
                    }
                }
            }
        }
    }
}
