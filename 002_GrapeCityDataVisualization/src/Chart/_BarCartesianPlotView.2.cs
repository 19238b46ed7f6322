/*
 * Computes the geometry and grouping of a bar plot on cartesian, polar or radial axes, and serves
 * it to the bar group, series and point views. Bar width, bottom and top widths and overlap are
 * resolved from the per-plot bar option first and the chart-wide bar option second, clamped, and
 * cached on first use. Cluster analysis gives each visible series a cluster name and a bar index
 * inside that cluster, and `_getWidth` and `_initAxis` turn those counts into bar sizes and radial
 * offsets. Stacked values are gathered lazily per bar index and x index, and the point space
 * policy only exists after `_layoutContent` has run.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BarCartesianPlotView<TOwnerView> : _BaseCartesianPlotView<TOwnerView, ICartesianGroupView, ICartesianSeriesView, IBarCartesianPointView>, IBarCartesianPlotView where TOwnerView : IPlotListLayoutView
    {
        /// <summary>
        /// Cached result of `_barWidth`; null until the first call, then returned as is.
        /// </summary>
        private double? _barWidthValue;

        /// <summary>
        /// Cached bottom width in the range 0 to 1, filled by `_barBottom`.
        /// </summary>
        private double? _barBottomValue;

        /// <summary>
        /// Cached top width in the range 0 to 1, filled by `_barTop`; a value different from the
        /// bottom width makes `_isFunnel` true.
        /// </summary>
        private double? _barTopValue;

        /// <summary>
        /// Cached overlap in the range -1 to 1, filled by `_barOverlap` and used by `_getWidth`.
        /// </summary>
        private double? _barOverlapValue;

        /// <summary>
        /// Display values keyed first by a series' bar index in its cluster, then by a point's x
        /// value index; series that share a bar index add to the same lists, which is how stacks
        /// are read back.
        /// </summary>
        private _Map<double, _Map<double, List<double?>>> _stackedValues;

        /// <summary>
        /// Lazily built renderer for bar points, created once by `_getBarPointViewRender`.
        /// </summary>
        private IViewRender _barPointViewRender;

        /// <summary>
        /// Chosen from the plugins in `_layoutContent`, so it stays null until the first layout.
        /// </summary>
        private IPointSpacePolicy _pointSpacePolicy;

        /// <summary>
        /// All lazily computed values start unset, so the first getter call reads the options.
        /// </summary>
        public _BarCartesianPlotView(TOwnerView layoutView, ICartesianPlotDefinition definition, ICartesianPlotData plotData) : base(layoutView, definition, plotData)
        {
            this._barWidthValue = null;
            this._barBottomValue = null;
            this._barTopValue = null;
            this._barOverlapValue = null;
            this._stackedValues = null;
            this._pointSpacePolicy = null;
        }

        /// <summary>
        /// Each cartesian group of this plot is shown by a bar group view that keeps a reference
        /// back to this plot.
        /// </summary>
        protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
        {
            return new _BarCartesianGroupView(this, data);
        }

        /// <summary>
        /// Cartesian axes get the cartesian label renderer; polar and radial axes get the radial
        /// bar label renderer instead.
        /// </summary>
        public override IDataLabelsRender _getDataLabelsRender()
        {
            if (this._getAxisMode() == AxbyType.Cartesian)
            {
                return new _CartesianDataLabelsRender(this);
            }
            else
            {
                return new _RadialBarDataLabelsRender();
            }
        }

        public IPointSpacePolicy _getPointSpacePolicy()
        {
            return this._pointSpacePolicy;
        }

        /// <summary>
        /// Per-plot bar option; the getters below read it before the chart-wide option, so it takes
        /// precedence.
        /// </summary>
        public Options.IPlotBarOption _plotBarOption()
        {
            return this._definition._plotConfigOption.bar;
        }

        /// <summary>
        /// Chart-wide bar option, used as the fallback when the per-plot option leaves a value
        /// unset.
        /// </summary>
        public Options.IBarOption _globalBarOption()
        {
            return this._definition._getDvConfigOption().bar;
        }

        /// <summary>
        /// Returns the cached width or builds it once. The starting width is the larger of the
        /// bottom and top widths, except for a real funnel type, where it starts as null. A valid
        /// per-plot width, or else a valid chart-wide width, is then taken if larger. A bar-width
        /// policy picked from the plot's plugins turns that into the final value, which is cached.
        /// </summary>
        public double _barWidth()
        {
            if (this._barWidthValue != null)
            {
                return this._barWidthValue.Value;
            }
            Options.IBarOption barOption = this._globalBarOption();
            Options.IPlotBarOption plotBarOption = this._plotBarOption();
            // `_isFunnel` reads `_barBottom` and `_barTop` but never `_barWidth`, so calling it
            // here cannot loop back into this method.
            double? maxBarWidthByPlotWidth = this._isFunnel() && barOption != null && barOption.funnelType != Options.FunnelType.No ? (double?)null : TypeScript.Math.max(this._barBottom(), this._barTop());
            if (plotBarOption != null && plotBarOption.width != null && !Functions.isNaN(plotBarOption.width))
            {
                maxBarWidthByPlotWidth = TypeScript.Math.max(plotBarOption.width, maxBarWidthByPlotWidth);
            }
            else if (barOption != null && barOption.width != null && !Functions.isNaN(barOption.width))
            {
                maxBarWidthByPlotWidth = TypeScript.Math.max(barOption.width, maxBarWidthByPlotWidth);
            }
            // The policy comes from the plugin options and plugin collection of the plot
            // definition, so plugins can override how the final width is derived.
            var barWidthOptionPolicy = _BuildInBarWidthOptionPolicyBuilderCollection._defaultBuildInBarWidthOptionPolicyBuilders()._barWidthOptionPolicy(this._definition._plotConfigOption.plugins, this._definition._pluginCollection);
            // Cached after the first build; later changes to the options do not reach this value
            // through this method.
            this._barWidthValue = barWidthOptionPolicy.buildBarWidthOption(this, maxBarWidthByPlotWidth);
            return this._barWidthValue.Value;
        }

        /// <summary>
        /// The width comes from the first value that is set among: per-plot bottomWidth, chart-wide
        /// bottomWidth, per-plot width, chart-wide width. Null or NaN gives 0; otherwise it is
        /// clamped to 0..1, so 1.4 becomes 1 and -0.2 becomes 0. The result is cached.
        /// </summary>
        public double _barBottom()
        {
            if (this._barBottomValue != null)
            {
                return this._barBottomValue.Value;
            }
            Options.IBarOption barOption = this._globalBarOption();
            Options.IPlotBarOption plotBarOption = this._plotBarOption();
            double? s = plotBarOption == null ? (double?)null : plotBarOption.bottomWidth;
            if (s == null)
            {
                if (barOption != null)
                {
                    s = barOption.bottomWidth;
                }
            }

            if (s == null)
            {
                if (plotBarOption != null)
                {
                    s = plotBarOption.width;
                }
            }

            if (s == null)
            {
                if (barOption != null)
                {
                    s = barOption.width;
                }
            }

            // A missing or NaN setting resolves to 0, not to an error.
            if (s == null || Functions.isNaN(s))
            {
                this._barBottomValue = 0;
            }
            else
            {
                if (s > 1)
                {
                    s = (double?)1;
                }

                if (s < 0)
                {
                    s = 0;
                }

                this._barBottomValue = s.Value;
            }

            return this._barBottomValue.Value;
        }

        /// <summary>
        /// Mirror of `_barBottom` using topWidth in place of bottomWidth, with the same fallback to
        /// the plain width settings, the same 0..1 clamp and the same caching.
        /// </summary>
        public double _barTop()
        {
            if (this._barTopValue != null)
            {
                return this._barTopValue.Value;
            }
            Options.IBarOption barOption = this._globalBarOption();
            Options.IPlotBarOption plotBarOption = this._plotBarOption();
            double? s = plotBarOption == null ? (double?)null : plotBarOption.topWidth;
            if (s == null)
            {
                if (barOption != null)
                {
                    s = barOption.topWidth;
                }
            }

            if (s == null)
            {
                if (plotBarOption != null)
                {
                    s = plotBarOption.width;
                }
            }

            if (s == null)
            {
                if (barOption != null)
                {
                    s = barOption.width;
                }
            }

            if (s == null || Functions.isNaN(s))
            {
                this._barTopValue = 0;
            }
            else
            {
                if (s > 1)
                {
                    s = (double?)1;
                }

                if (s < 0)
                {
                    s = 0;
                }

                this._barTopValue = s.Value;
            }

            return this._barTopValue.Value;
        }

        /// <summary>
        /// Per-plot neckHeight wins over the chart-wide one; null or NaN gives 0. There is no clamp
        /// and no cache, so every call reads the options again.
        /// </summary>
        public double _neckHeight()
        {
            Options.IBarOption barOption = this._globalBarOption();
            Options.IPlotBarOption plotBarOption = this._plotBarOption();
            double? s = plotBarOption == null ? (double?)null : plotBarOption.neckHeight;
            if (s == null)
            {
                if (barOption != null)
                {
                    s = barOption.neckHeight;
                }
            }

            if (s == null || Functions.isNaN(s))
            {
                return 0;
            }
            return s.Value;
        }

        /// <summary>
        /// Per-plot overlap wins over the chart-wide one; null or NaN gives 0. Otherwise it is
        /// clamped to -1..1, so 1.5 becomes 1 and -3 becomes -1, and the result is cached for
        /// `_getWidth`.
        /// </summary>
        public double _barOverlap()
        {
            if (this._barOverlapValue != null)
            {
                return this._barOverlapValue.Value;
            }
            Options.IBarOption barOption = this._globalBarOption();
            Options.IPlotBarOption plotBarOption = this._plotBarOption();
            double? s = plotBarOption == null ? (double?)null : plotBarOption.overlap;
            if (s == null)
            {
                if (barOption != null)
                {
                    s = barOption.overlap;
                }
            }

            if (s == null || Functions.isNaN(s))
            {
                this._barOverlapValue = 0;
            }
            else
            {
                if (s > 1)
                {
                    s = (double?)1;
                }

                if (s < -1)
                {
                    s = -1;
                }

                this._barOverlapValue = s.Value;
            }

            return this._barOverlapValue.Value;
        }

        /// <summary>
        /// Runs the same cluster analysis, filling the caller's map in place.
        /// </summary>
        public void _resetClusterGroups(_Map<string, _Map<string, double>> clusterGroups)
        {
            this._analysisClusterGroups(clusterGroups);
        }

        /// <summary>
        /// Fills `clusterGroups`, which maps a cluster name to a map from cluster key to bar index,
        /// and stamps each visible series with its cluster and index. The index is the map size at
        /// the moment a key is first seen, so keys get 0, 1, 2 in the order they are met. Series
        /// with equal keys share an index and later stack. For example, series A and B with key
        /// "s1" both get 0, and C with "s2" gets 1.
        /// </summary>
        public void _analysisClusterGroups(_Map<string, _Map<string, double>> clusterGroups)
        {
            string cluster = default;
            // Key builders come from the plot's plugins and are tried in order.
            var clusterKeyBuilders = _BuildInClusterKeyBuilderCollection._defaultBuildInClusterKeyBuilders()._clusterKeyBuilders(this._definition._plotConfigOption.plugins, this._definition._pluginCollection);
            // The first builder that returns a non-null key decides the key; if every builder
            // returns null, the series gets no cluster or index.
            Func<IBarCartesianPlotView, ICartesianSeriesData, string> buildClusterKeyFunc = (barCartesianPlotView, dataSeries) =>
            {
                foreach (var clusterKeyBuilder in clusterKeyBuilders)
                {
                    var clusterKey = clusterKeyBuilder._buildClusterKey(barCartesianPlotView, dataSeries, this._getAxisMode());
                    if (clusterKey != null)
                    {
                        return clusterKey;
                    }
                }
                return null;
            };
            foreach (var groupView in this._getGroupViews())
            {
                foreach (var seriesView in groupView._getCartesianSeriesViews())
                {
                    // Filtered (hidden) series take no slot, so they do not widen the cluster.
                    if (!seriesView._isFiltered())
                    {
                        ICartesianSeriesData dataSeries = seriesView._getCartesianSeriesDataModel();
                        // A series that matches no configured bar group gets the empty-string
                        // cluster, so all such series share one cluster.
                        cluster = this._getClusterStr(dataSeries);
                        _Map<string, double> _map;
                        if (!clusterGroups._has(cluster))
                        {
                            _map = new _Map<string, double>();
                            clusterGroups._set(cluster, _map);
                        }
                        else
                        {
                            _map = clusterGroups._get(cluster);
                        }
                        string clusterType = buildClusterKeyFunc(this, dataSeries);
                        // Only a non-null key assigns a cluster; the cast needs the series view to
                        // be the concrete bar series type.
                        if (clusterType != null)
                        {
                            double n;
                            if (_map._has(clusterType))
                            {
                                n = _map._get(clusterType);
                            }
                            else
                            {
                                n = _map._size;
                                _map._set(clusterType, n);
                            }
                            ((_BarCartesianSeriesView)seriesView)._setCluster(cluster);
                            ((_BarCartesianSeriesView)seriesView)._setBarIndexInCluster(n);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the configured bar group whose valueField equals the identifier of the y value
        /// definition of the series' group. The group's key must also equal the series' detail key,
        /// or, when the series has no detail value, the group's key must be null. The first match
        /// wins; when there is no match, the groups list is empty or there is no y definition, the
        /// empty string is returned.
        /// </summary>
        private string _getClusterStr(ICartesianSeriesData dataSeries)
        {
            string x = null;
            Options.IPlotBarOption barOption = this._plotBarOption();
            List<Options.IBarGroupOption> groups = barOption != null ? barOption.groups : null;
            if (groups != null)
            {
                if (groups.Count > 0)
                {
                    if (dataSeries._getCartesianGroupData()._yValueDefinition() != null)
                    {
                        string idf = dataSeries._getCartesianGroupData()._yValueDefinition()._getIdentifier();
                        foreach (var configBarGroup in groups)
                        {
                            if (configBarGroup != null)
                            {
                                if (idf == configBarGroup.valueField)
                                {
                                    if (dataSeries._detailValue() != null)
                                    {
                                        if (_OptionUtility._isDataEqualsConfigData(dataSeries._detailValue()._key(), configBarGroup.key))
                                        {
                                            x = configBarGroup.cluster;
                                            break;
                                        }
                                    }
                                }
                                if (idf == configBarGroup.valueField)
                                {
                                    if (dataSeries._detailValue() == null)
                                    {
                                        if (configBarGroup.key == null)
                                        {
                                            x = configBarGroup.cluster;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (x != null)
            {
                return x;
            }
            return "";
        }

        /// <summary>
        /// Uses the same matching rule as `_getClusterStr` but returns the matched group's width.
        /// It returns null when there are no groups, no y value definition or no match, and callers
        /// then fall back to `_barWidth`.
        /// </summary>
        public double? __getClusterWidth(ICartesianSeriesData dataSeries)
        {
            Options.IPlotBarOption barOption = this._plotBarOption();
            List<Options.IBarGroupOption> groups = barOption != null ? barOption.groups : null;
            if (groups == null)
            {
                return null;
            }
            if (dataSeries._getCartesianGroupData()._yValueDefinition() != null)
            {
                string idf = dataSeries._getCartesianGroupData()._yValueDefinition()._getIdentifier();
                foreach (var configBarGroup in groups)
                {
                    if (configBarGroup != null)
                    {
                        if (idf == configBarGroup.valueField)
                        {
                            if (dataSeries._detailValue() != null)
                            {
                                if (_OptionUtility._isDataEqualsConfigData(dataSeries._detailValue()._key(), configBarGroup.key))
                                {
                                    return configBarGroup.width;
                                }
                            }
                        }
                        if (idf == configBarGroup.valueField)
                        {
                            if (dataSeries._detailValue() == null)
                            {
                                if (configBarGroup.key == null)
                                {
                                    return configBarGroup.width;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// For cartesian axes only, it turns Auto overlapping-label handling into Hide before the
        /// base builds the container. It does this only when the definition carries the same option
        /// object the point views use. The option object itself is changed, so the change stays
        /// after this call.
        /// </summary>
        protected override IDataLabelContainerView _createDataLabelContainerView(IDataLabelDefinition definition)
        {
            var dataLabelOption = this._getDataLabelOptionForPointView();
            if (dataLabelOption != null && ReferenceEquals(dataLabelOption, definition._getDataLabelOption()))
            {
                if (this._getAxisMode() == AxbyType.Cartesian)
                {
                    if (dataLabelOption.overlappingLabels == Options.OverlappingLabels.Auto)
                    {
                        dataLabelOption.overlappingLabels = Options.OverlappingLabels.Hide;
                    }
                }
            }
            return base._createDataLabelContainerView(definition);
        }

        /// <summary>
        /// Plain rectangles are drawn only on cartesian axes and only when the plot is not a
        /// funnel; polar, radial and tapered bars all return false.
        /// </summary>
        public virtual bool _isRectangleBar()
        {
            if (this._getAxisMode() != AxbyType.Cartesian || this._isFunnel())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Polar with swapped axes is the only case that can stop axis expansion; every other case
        /// goes to the base rule.
        /// </summary>
        protected override bool _isExpandAxis(IAxisView axisView)
        {
            if (this._getAxisMode() == AxbyType.Polar)
            {
                if (this._isSwapedAxes())
                {
                    if (axisView._getDefinition()._option.scale != null)
                    {
                        Options.ValueScaleType? scaleType = axisView._getDefinition()._option.scale.type;
                        Options.ValueScaleType defaultType = default;
                        // A scale type equal to the enum's default value stops expansion.
                        if (scaleType == defaultType)
                        {
                            return false;
                        }
                    }
                    // Category plot data never expands the axis in this mode.
                    if (this._dataModel is ICartesianCategoryPlotData)
                    {
                        return false;
                    }
                    IValueEncodingDefinition[] valueEncodingDefinitions = this._definition._getGenericEncodingsDefinition()._getValueEncodingDefinitions();
                    // The first xy value encoding whose x field is string or boolean stops
                    // expansion; encodings with other field types are skipped.
                    for (int i = 0; i < valueEncodingDefinitions.Length; i += 1)
                    {
                        IValueEncodingDefinition valueEncodingDefinition = valueEncodingDefinitions[i];
                        IXyValueEncodingDefinition xyValueEncodingDefinition = valueEncodingDefinition is IXyValueEncodingDefinition ? (IXyValueEncodingDefinition)valueEncodingDefinition : null;
                        if (xyValueEncodingDefinition != null)
                        {
                            IXFieldEncodingDefinition encodingDefinition = xyValueEncodingDefinition._getXFieldEncodingDefinition();
                            if (!(encodingDefinition._getXDataFieldDefinition()._getDataField() is IStringDataField) && !(encodingDefinition._getXDataFieldDefinition()._getDataField() is IBooleanDataField))
                            {
                                continue;
                            }
                            return false;
                        }
                    }
                }
            }
            return base._isExpandAxis(axisView);
        }

        /// <summary>
        /// Cartesian, polar, and radial axes that are not swapped get no padding on an ordinal x
        /// scale, since bands already give space. Otherwise they get padding from the smallest
        /// distance between x values. Other modes use the base padding.
        /// </summary>
        protected override double _xPadding()
        {
            if (this._getAxisMode() == AxbyType.Cartesian || this._getAxisMode() == AxbyType.Polar || (this._getAxisMode() == AxbyType.Radial && !this._isSwapedAxes()))
            {
                if (this._xAxisView() != null && this._xAxisView()._scaleModel._scale is IOrdinalAxisScale)
                {
                    return 0;
                }
                return this._getXPaddingByMinDistance();
            }
            return base._xPadding();
        }

        /// <summary>
        /// An override with no body, so the base fit-range padding analysis does not run for bar
        /// plots.
        /// </summary>
        protected override void _analysisFitRangePadding()
        {
        }

        /// <summary>
        /// Runs after the base has attached the coordinate system, so the zero added by
        /// `_percentageDimension` is part of the y data before domains are used.
        /// </summary>
        protected override void _afterAttachCoordinateSystem()
        {
            base._afterAttachCoordinateSystem();
            this._percentageDimension();
        }

        /// <summary>
        /// For percentage plots, a 0 is added to each group's y dimension when all its values are
        /// on one side of zero. Values from 5 to 20 have min 5 &gt; 0, so 0 is added and the domain
        /// becomes 0..20. For -8 to -2, max is below 0, so 0 is added as well. Data that already
        /// crosses zero is left unchanged.
        /// </summary>
        public void _percentageDimension()
        {
            if (this._isPercentage())
            {
                foreach (var cgData in this._dataModel._getCartesianGroupsData())
                {
                    var cDimension = cgData._y();
                    var dataDomain = _CalculateDimensionDomain._calculateDomain(cDimension);
                    double? min = dataDomain._min;
                    if (min != null)
                    {
                        if (min > 0)
                        {
                            cDimension._addValue(new _DimensionValue(0, null, null));
                        }
                    }
                    double? max = dataDomain._max;
                    if (max != null)
                    {
                        if (max < 0)
                        {
                            cDimension._addValue(new _DimensionValue(0, null, null));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the chart-wide funnelType is read. With funnelType No, a bar still counts as a
        /// funnel when its bottom and top widths differ, for example bottom 0.2 and top 0.8.
        /// Pyramid and Pyramid2 always count; any other type does not.
        /// </summary>
        public bool _isFunnel()
        {
            Options.IBarOption barOption = this._globalBarOption();
            Options.FunnelType funnelType = barOption != null ? barOption.funnelType : Options.FunnelType.No;
            if (funnelType == Options.FunnelType.No && this._barBottom() != this._barTop())
            {
                return true;
            }
            else
            {
                if (funnelType == Options.FunnelType.Pyramid)
                {
                    return true;
                }
                if (funnelType == Options.FunnelType.Pyramid2)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Never a pie on cartesian axes. On other axes, a group counts when it has no encoding on
        /// the category side (x, or y when swapped) or when that dimension holds at most one value.
        /// At least one group must count, and the bar extension must report exactly one cluster.
        /// </summary>
        public bool _isPie()
        {
            if (this._getAxisMode() == AxbyType.Cartesian)
            {
                return false;
            }
            var sign = false;
            foreach (var cgData in this._dataModel._getCartesianGroupsData())
            {
                IDimension cDimension = this._isSwapedAxes() ? cgData._y() : cgData._x();
                IEncodingDefinition encodingDefinition = !this._isSwapedAxes() ? (IEncodingDefinition)cgData._xEncodingDefinition() : cgData._yValueDefinition();
                if (encodingDefinition == null)
                {
                    sign = true;
                }
                else
                {
                    if (cDimension != null)
                    {
                        // `sign` only moves from false to true; once any group qualifies it stays
                        // true.
                        sign = cDimension._dimensionValues().Count > 1 == false || sign;
                    }
                }
            }
            if (sign == false)
            {
                return false;
            }
            return _BarExtension._barExtension(this._cartesianCoordinateSystemView())._cluster() == 1;
        }

        /// <summary>
        /// Built once with an empty name from the plot's plugins and reused for every bar point
        /// afterwards.
        /// </summary>
        public IViewRender _getBarPointViewRender()
        {
            if (this._barPointViewRender == null)
            {
                this._barPointViewRender = _BuildInViewRenderBuilderCollection._defaultBuildInViewRenderBuilders()._viewRender("", this, this._definition._plotConfigOption.plugins, this._definition._pluginCollection);
            }
            return this._barPointViewRender;
        }

        /// <summary>
        /// The width of one bar is the smallest distance between x values (1 if unknown) times
        /// `barWidth`, divided by clusterCount + overlap - overlap * clusterCount. With distance 1,
        /// barWidth 0.8, 3 bars and overlap 0.5, the divisor is 3 + 0.5 - 1.5 = 2 and the result is
        /// 0.4. Overlap 0 splits the width evenly, and overlap 1 gives every bar the full width.
        /// </summary>
        public double? _getWidth(double clusterCount, double barWidth)
        {
            // With no series views there is nothing to size, so the result is null.
            if (_CartesianPlotViewUtility._calculateSeriesViewCount(this) <= 0)
            {
                return null;
            }
            double? minDistance = this._minDistanceInDimensionValues();
            if (minDistance == null)
            {
                minDistance = 1;
            }
            double? result = minDistance * barWidth;
            double n = clusterCount + this._barOverlap() - this._barOverlap() * (double)clusterCount;
            if (result == null)
            {
                return null;
            }
            return result / n;
        }

        /// <summary>
        /// After the base setup, polar and radial plots that are not swapped compute a radius
        /// offset r. It is the largest (width of a bar at its own width - width of a bar at width
        /// 1) / 24 over all series, starting from 0. A log horizontal axis skips a series. Each
        /// group's radial axis is then raised to r if r is larger than its current offset.
        /// </summary>
        public override void _initAxis()
        {
            base._initAxis();
            if (this._getAxisMode() == AxbyType.Polar || this._getAxisMode() == AxbyType.Radial)
            {
                if (!this._isSwapedAxes())
                {
                    double r = 0;
                    _BarExtension barExtension = _BarExtension._barExtension(this._cartesianCoordinateSystemView());
                    foreach (var groupView in this._getGroupViews())
                    {
                        foreach (var seriesView in groupView._getCartesianSeriesViews())
                        {
                            IAxisView axisView = this._horizontalAxisView();
                            if (axisView == null || !(axisView._scaleModel._scale is ILogAxisScale))
                            {
                                string cluster = ((_BarCartesianSeriesView)seriesView)._getCluster();
                                // A width set on the matching bar group comes before the plot bar
                                // width.
                                double? width = this.__getClusterWidth(seriesView._getCartesianSeriesDataModel());
                                if (Functions.isNaN(width) || width == null)
                                {
                                    width = this._barWidth();
                                }
                                double? barWidth = this._getWidth(barExtension._clusterCount(cluster), (double)width);
                                // `rank` is the same calculation with a bar width of 1; with one
                                // bar, no overlap, distance 1 and width 0.8, the difference is
                                // -0.2, so r stays 0.
                                double? rank = this._getWidth(barExtension._clusterCount(cluster), 1);
                                if (barWidth != null)
                                {
                                    if (rank != null)
                                    {
                                        if (!Functions.isNaN(r))
                                        {
                                            if (r < (double)((barWidth - rank) / 24))
                                            {
                                                r = (double)((barWidth - rank) / 24);
                                            }
                                        }
                                        else
                                        {
                                            r = (double)((barWidth - rank) / 24);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (!Functions.isNaN(r))
                    {
                        foreach (var groupView in this._getGroupViews())
                        {
                            var radiaxisView = groupView._horizontalAxisView();
                            // Offsets are only raised, never lowered, so an existing larger offset
                            // is kept.
                            if (!(r < ((IRadialAxisView)radiaxisView)._getRadiusOffset()))
                            {
                                continue;
                            }
                            ((IRadialAxisView)radiaxisView)._setRadiusOffset(r);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pies use a sign in place of the base direction: 1 for a value above the x origin and -1
        /// at or below it, flipped when the x axis is reversed. With origin 0 and value 3, the
        /// result is 1, or -1 on a reversed axis.
        /// </summary>
        public override double _xAxisDirection(double value)
        {
            if (this._isPie() == false)
            {
                return base._xAxisDirection(value);
            }
            bool reverse = this._xAxisView()._scaleModel._getReversed();
            bool translation = true;
            double xOrigin = this._xOrigin();
            if (value <= xOrigin)
            {
                translation = false;
            }
            if (reverse == true)
            {
                translation = translation == false;
            }
            return (translation == true) ? 1 : -1;
        }

        /// <summary>
        /// On first call, every series is walked and display values are filed under its bar index
        /// and each point's x index. Points without an x index are skipped, and null display values
        /// are not added. The map is then kept. The result is the list for this point's bar index
        /// and x index, in traversal order, or null when none exists.
        /// </summary>
        public List<double?> _getStackedValueByPoint(IBarCartesianPointView pointView)
        {
            if (this._stackedValues == null)
            {
                this._stackedValues = new _Map<double, _Map<double, List<double?>>>();
                this._traverseCartesianGroupView<ITraverseContext>((groupView, context) =>
            {
                foreach (var cseries in groupView._getCartesianSeriesViews())
                {
                    var index = ((IBarCartesianSeriesView)cseries)._getBarIndexInCluster();
                    var stackedGroup = this._stackedValues._get(index);
                    if (stackedGroup == null)
                    {
                        stackedGroup = new _Map<double, List<double?>>();
                        this._stackedValues._set(index, stackedGroup);
                    }
                    foreach (var cpoint in cseries._getCartesianPointViews())
                    {
                        var xIndex = cpoint._getXValueIndex();
                        if (xIndex != null)
                        {
                            var stackedValue = stackedGroup._get(xIndex.Value);
                            if (stackedValue == null)
                            {
                                stackedValue = new List<double?>();
                                stackedGroup._set(xIndex.Value, stackedValue);
                            }
                            var displayValue = cpoint._getDisplayValue();
                            if (displayValue != null)
                            {
                                // Series with the same bar index push into the same list, so two
                                // series at x index 2 with values 3 and 5 give [3, 5].
                                stackedValue.push(displayValue.value);
                            }
                        }
                    }
                }
            }, null);
            }
            var seriesIndex = ((IBarCartesianSeriesView)pointView._getCartesianSeriesView())._getBarIndexInCluster();
            _Map<double, List<double?>> xGroup = this._stackedValues._get(seriesIndex);
            if (xGroup != null)
            {
                double? xIndex = pointView._getXValueIndex();
                if (xIndex != null)
                {
                    return xGroup._get(xIndex.Value);
                }
            }
            return null;
        }

        /// <summary>
        /// The point space policy is chosen from the plugins before the base layout runs, so layout
        /// of the content can already read it through `_getPointSpacePolicy`.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            PluginCollection pluginCollection = default;
            List<Options.IConfigPluginOption> plugins = this._definition._plotConfigOption.plugins;
            pluginCollection = this._definition._pluginCollection;
            this._pointSpacePolicy = _BuildInPointSpacePolicyBuilderCollection._buildInPointSpacePolicyBuilders()._pointSpacePolicy(this, plugins, pluginCollection);
            base._layoutContent(render, rectangle, context);
        }

    }
}
