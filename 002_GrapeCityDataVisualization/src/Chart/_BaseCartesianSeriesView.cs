/*
 * Supplies the shared behaviour of a series view in a Cartesian chart. It resolves this series'
 * style option from the plot configuration and builds one point view per data point, inserting
 * blank point views for missing categories when nulls are shown as blanks. Layout covers only the
 * points that survive filtering. It also builds a cached hash that identifies the series from its
 * mirror dimension, detail, x encoding, y value definition and aggregate. Style is layered in the
 * fixed order set by _applyStyle, and _getConnectedStatus decides whether two point views are
 * joined, from the gaps between them, invalid points and the null and NaN display settings.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Common;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 笛卡尔坐标系统系列X、Y轴设置。 
    /// </summary>
    public abstract class _BaseCartesianSeriesView<TDefinition, TOwnerView, TData, TPointView> : _BaseSeriesView<TDefinition, TOwnerView, TData, TPointView>, ICartesianSeriesView, IViewWithHasSelection, IWithSwapAxes, IWithAxisMode, IWithShowSymbol, ICartesianSeriesModel
        where TDefinition : class, ICartesianPlotDefinition
        where TOwnerView : class, ICartesianGroupView, IWithDefinition<TDefinition>
        where TData : class, ICartesianSeriesData
        where TPointView : class, ICartesianPointView
    {
        /// <summary>
        /// Cached hash returned by _createIdentityContent; null means not yet computed. It is set
        /// only once in this class, so the identity of a view instance stays fixed after the first
        /// call.
        /// </summary>
        private string _contentHashCode;
        /// <summary>
        /// Set from outside through _setGradientColorScale; this class only stores and returns it
        /// and never reads it itself.
        /// </summary>
        private ILinearGradientColorScale _gradientColorScale;
        /// <summary>
        /// Lazily filled by _getSeriesStyleOption. A null result from the lookup is
        /// indistinguishable from "not looked up yet", so when no style matches, the search runs
        /// again on every call.
        /// </summary>
        private ISeriesStyleOption _internalSeriesStyleOption;

        /// <summary>
        /// Scans the configured series styles and returns _cloneOf applied to the first one whose
        /// valueField equals the identifier of the group's y value definition and whose key matches
        /// this series' detail key. Null list entries are skipped. The result is null when the list
        /// is null, when the group has no y value definition, when the series has no detail value,
        /// or when nothing matches.
        /// </summary>
        protected ISeriesStyleOption _findSeriesStyle(List<ISeriesStyleOption> seriesStyleOptions)
        {
            if (seriesStyleOptions == null)
            {
                return null;
            }

            // The value field to match comes from the owning group's data model, while the key to
            // match comes from this series' own data model.
            var valueDefinition = _getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
            var detailValue = _getCartesianSeriesDataModel()._detailValue();
            if (valueDefinition != null)
            {
                if (detailValue != null)
                {
                    foreach (var seriesStyle in seriesStyleOptions)
                    {
                        if (seriesStyle != null)
                        {
                            if (valueDefinition._getIdentifier() == seriesStyle.valueField)
                            {
                                // Keys are compared with _isDataEqualsConfigData rather than ==,
                                // because one side is a data value and the other is a value read
                                // from the options.
                                if (_OptionUtility._isDataEqualsConfigData(detailValue._key(), seriesStyle.key))
                                {
                                    return _SeriesStyleOptionCloneMarker._seriesStyleOptionCloneMarker._cloneOf(seriesStyle);
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Factory for point views. _appendPointViews also calls it with null to make a blank
        /// placeholder, and any null it returns is skipped instead of being added.
        /// </summary>
        protected abstract TPointView _createPointView(ICartesianPointData data);

        public _BaseCartesianSeriesView(TOwnerView ownerView, TData data) : base(ownerView, data)
        {
            // All three caches start empty and are filled on first use.
            _contentHashCode = null;
            _gradientColorScale = null;
            _internalSeriesStyleOption = null;
        }

        protected ICartesianPlotView _getCartesianPlotView()
        {
            return _getCartesianGroupView()._getCartesianPlotView();
        }

        /// <summary>
        /// Axis swapping is not stored per series; it is read from the owning group view on every
        /// call, as is the axis mode below.
        /// </summary>
        public bool _getSwapAxes()
        {
            return this._owner._getSwapAxes();
        }

        public AxisMode _getAxisMode()
        {
            return this._owner._getAxisMode();
        }

        public string _getIdentityContent()
        {
            return _createIdentityContent();
        }

        public int _index()
        {
            return _getCartesianSeriesDataModel()._index();
        }

        /// <summary>
        /// A series style's symbols setting, when it has a value, overrides the plot-wide
        /// show-symbol flag; without a matching series style, or with symbols unset, the plot view
        /// decides.
        /// </summary>
        public bool _getShowSymbol()
        {
            var seriesStyleOpt = this._getSeriesStyleOption();
            if (seriesStyleOpt != null)
            {
                if (seriesStyleOpt.symbols.HasValue)
                {
                    return seriesStyleOpt.symbols.Value;
                }
            }
            return this._getCartesianPlotView()._getShowSymbol();
        }

        public ILinearGradientColorScale _getGradientColorScale()
        {
            return this._gradientColorScale;
        }

        public void _setGradientColorScale(ILinearGradientColorScale value)
        {
            this._gradientColorScale = value;
        }

        /// <summary>
        /// Looks up the series style in the plot configuration's seriesStyles on first use and
        /// caches it for later calls.
        /// </summary>
        public override ISeriesStyleOption _getSeriesStyleOption()
        {
            if (this._internalSeriesStyleOption == null)
            {
                this._internalSeriesStyleOption = this._findSeriesStyle(_getDefinition()._plotConfigOption.seriesStyles);
            }
            return this._internalSeriesStyleOption;
        }

        /// <summary>
        /// Builds the identity string by concatenating, in order: the mirror dimension key (only
        /// for mirror group data), the detail, the x dimension encoding identifier (only when x
        /// exists and is a dimension encoding), the y value identifier, and the aggregate's string
        /// form when the y definition is an aggregate or range value with an aggregate set. The
        /// hash of that string, not the string itself, is cached and returned, so later changes to
        /// the models do not alter the identity.
        /// </summary>
        protected override string _createIdentityContent()
        {
            if (this._contentHashCode != null)
            {
                return this._contentHashCode;
            }

            var dataModel = _getCartesianSeriesDataModel();
            var identityContent = "";
            // The group view may be null here, in which case the mirror key is simply left out.
            if (_getCartesianGroupView() != null)
            {
                if (_getCartesianGroupView()._getCartesianGroupDataModel() is ICartesianMirrorGroupData)
                {
                    var groupData = _getCartesianGroupView()._getCartesianGroupDataModel() as ICartesianMirrorGroupData;
                    identityContent += groupData._mirrorDimension()._key();
                }
            }
            //获取detail
            identityContent += dataModel._detail();

            //获取x
            if (dataModel._getCartesianGroupData()._x() != null)
            {
                var encodingDef = dataModel._getCartesianGroupData()._xEncodingDefinition();
                if (encodingDef is IDimensionEncodingDefinition)
                {
                    var dimensionEncodingDef = encodingDef as IDimensionEncodingDefinition;
                    identityContent += dimensionEncodingDef._getIdentifier();
                }
            }

            //获取y
            var yValuesDef = dataModel._getCartesianGroupData()._yValueDefinition();
            // The y value definition is used without a null check, so the group must have one by
            // the time the identity is built.
            identityContent += yValuesDef._getIdentifier();
            if (yValuesDef is IAggregateValueEncodingDefinition)
            {
                var aggregate = (yValuesDef as IAggregateValueEncodingDefinition)._aggregate;
                if (aggregate.HasValue)
                {
                    identityContent += _EnumUtility._toStringFromAggregate(aggregate.Value);
                }
            }
            else if (yValuesDef is IRangeValueEncodingDefinition)
            {
                var aggregate = (yValuesDef as IRangeValueEncodingDefinition)._aggregate;
                if (aggregate.HasValue)
                {
                    identityContent += _EnumUtility._toStringFromAggregate(aggregate.Value);
                }
            }

            // The empty-string fallback ensures the hash function always receives a string.
            _contentHashCode = _Utility._hashCode(identityContent ?? "");

            return this._contentHashCode;
        }

        /// <summary>
        /// Builds point views in one of two ways. When the plot is a category plot, x uses a
        /// category scale, y uses a scale type ranked above category, and nulls are shown as
        /// blanks, it walks every x category and emits either the matching point or a blank. In
        /// every other case it emits one view per point data, in data order.
        /// </summary>
        protected override void _appendPointViews(List<TPointView> pointViews, TData dataModel)
        {
            var plotView = _getCartesianPlotView();
            var plotData = plotView._getCartesianPlotDataModel();
            var xDimension = dataModel._getCartesianGroupData()._x();
            var yValues = dataModel._getCartesianGroupData()._y();
            var showNulls = plotView._showNulls();
            var categoryScaleXDimension = xDimension._getDefinition()._getDefaultScaleType() == _DataScaleType._category;
            // Relies on the enum ordering of _DataScaleType: any scale type ranked after category
            // counts as quantitative here.
            var quantitativeScaleYDimension = yValues._getDefinition()._getDefaultScaleType() > _DataScaleType._category;
            if ((plotData is ICartesianCategoryPlotData) && categoryScaleXDimension && quantitativeScaleYDimension && showNulls == ShowNulls._Blanks)
            {
                // Walks the categories while count walks the point data in step. With categories
                // [Jan, Feb, Mar] and points for Jan and Mar, the result is Jan, blank, Mar.
                // Matching is sequential, so the points must follow category order: a point that
                // does not match the current category waits for a later one and is never emitted
                // if no later category matches it.
                var xDimensionValues = dataModel._getCartesianGroupData()._x()._dimensionValues();
                var pointDataList = dataModel._getCartesianPointsData();
                var count = 0;
                for (var i = 0; i < xDimensionValues.Count; i++)
                {
                    // Once count passes the end of the point list, pointData is null and every
                    // remaining category gets a blank view.
                    var pointData = count < pointDataList.Count ? pointDataList[count] : null;
                    if (pointData != null && _DimensionValueEqualityComparer._dimensionValueEqualityComparer._equalsWith(pointData._xValue(), xDimensionValues[i]))
                    {
                        var pointView = _createPointView(pointData);
                        count++;
                        if (pointView != null)
                        {
                            pointViews.push(pointView);
                        }
                        continue;
                    }
                    var blankPointView = _createPointView(null);
                    if (blankPointView != null)
                    {
                        pointViews.push(blankPointView);
                        // A blank view has no point data, so it is given its category value
                        // directly to know where it belongs on the x axis.
                        blankPointView._setXDimensionValue(xDimensionValues[i]);
                    }
                }
            }
            else
            {
                foreach (var d in dataModel._getCartesianPointsData())
                {
                    var pointView = _createPointView(d);
                    if (pointView != null)
                    {
                        pointViews.push(pointView);
                    }
                }
            }
        }

        /// <summary>
        /// The plot view is taken from the owning group rather than stored here.
        /// </summary>
        public override IPlotView _getPlotView()
        {
            return _owner._getCartesianPlotView();
        }

        /// <summary>
        /// X轴坐标系统
        /// </summary>
        public IAxisModel axisX
        {
            get
            {
                // Both axis models are read from the owning group view, so all series in a group
                // share the same axes.
                return _owner._xAxisView();
            }
        }

        /// <summary>
        /// Y轴坐标系统
        /// </summary>
        public IAxisModel axisY
        {
            get
            {
                return _owner._yAxisView();
            }
        }

        /// <summary>
        /// 值字段编号
        /// </summary>
        public string valueDefinition
        {
            get
            {
                // The identifier of the y value definition, read through the group data of this
                // series' data model.
                return _getCartesianSeriesDataModel()._getCartesianGroupData()._yValueDefinition()._getIdentifier();
            }
        }

        /// <summary>
        /// detail
        /// </summary>
        public DataValueType detail
        {
            get
            {
                // Returns the detail key, or null when the series has no detail value.
                var detailValue = _getCartesianSeriesDataModel()._detailValue();
                if (detailValue != null)
                {
                    return detailValue._key();
                }
                return null;
            }
        }

        protected override _DataPointStyleOptionModel _createStyleModel()
        {
            // The series style option passed here may be null when no configured series style
            // matches this series.
            return new _DataPointStyleOptionModel(_getSeriesStyleOption());
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The rectangle is cloned before being stored. Only viewport point views, meaning
            // those neither filtered out nor cut off by the viewport, are laid out.
            _updateRectangle(rectangle.clone());
            foreach (var pointView in _viewportPointViews())
            {
                pointView._layout(render, context);
            }
        }

        protected IStyle _defaultStyle()
        {
            return _ViewUtility._defaultStyle();
        }

        /// <summary>
        /// Empty hook for subclasses to set the series color; _applyStyle calls it right after the
        /// default style.
        /// </summary>
        protected virtual void _applyColor(IStyle style)
        {
        }

        /// <summary>
        /// Applies the data point style sources in this order: the overall config style, the
        /// internal series style, the matched series style, then the plot config style. Each one is
        /// applied after the ones before it.
        /// </summary>
        protected virtual void _applyDataPointStyle(IStyle style, IRenderContext context)
        {
            _OptionUtility._applyStyleOption(style, _getDefinition()._getDvConfigOption().style);
            _OptionUtility._applyDataPointStyleOption(style, _getInternalSeriesStyleOption());
            _OptionUtility._applyDataPointStyleOption(style, _getSeriesStyleOption());
            _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.style);
        }

        /// <summary>
        /// Selection styling applies only when something in the plot area is selected. Selected
        /// points get the config, plot and internal selected styles, then the API selected style
        /// from the render context when one is given. Every other point gets the unselected styles.
        /// The hover style is applied whatever the selection state is, and always after the
        /// selection styles.
        /// </summary>
        protected void _applyDataPointStyleContext(IStyle style, IRenderContext context)
        {
            if (_hasSelectionInPlotArea())
            {
                if (_isSelected())
                {
                    _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._getDvConfigOption().selectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.selectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _internalSelectedStyle());
                    if (context.apiSelectedStyle != null)
                    {
                        _OptionUtility._applyDataPointStyleOption(style, context.apiSelectedStyle);
                    }
                }
                else
                {
                    _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.unselectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _internalUnselectedStyle());
                }
            }
            if (_isHover())
            {
                _OptionUtility._applyDataPointStyleOption(style, this._getDefinition()._plotConfigOption.hoverStyle);
            }
        }

        /// <summary>
        /// Fixed order of application: default style, color hook, selection and hover context, then
        /// the configured data point styles. Because of this order, the configured styles are
        /// applied after the selection and hover styles.
        /// </summary>
        protected void _applyStyle(IStyle style, IRenderContext context)
        {
            _StyleUtility._applyStyle(style, _defaultStyle());
            _applyColor(style);
            _applyDataPointStyleContext(style, context);
            _applyDataPointStyle(style, context);
        }

        /// <summary>
        /// 找出状态为_filtered为0的pointView
        /// </summary>
        public List<ICartesianPointView> _filterPointViews()
        {
            // Keeps only the point views that are not marked as filtered; the result is a new
            // filtered list, in point order.
            return _getCartesianPointViews().filter(a => a._isFiltered() == false);
        }

        /// <summary>
        /// 找出过滤可视范围的pointView
        /// </summary>
        public List<ICartesianPointView> _viewportPointViews()
        {
            // Among the unfiltered points, drops only those cut off by the viewport; points marked
            // invalid or with another filter type are kept.
            return _filterPointViews().filter(a => a._dataScaleFilteredType != _DataScaleFilteredType._viewport);
        }

        /// <summary>
        /// With two or fewer viewport points it answers true at once. Otherwise it asks whether the
        /// last viewport point connects back to the first, which is the wrap-around link.
        /// </summary>
        public bool _canAppendPointView()
        {
            var pointViews = _viewportPointViews();
            if (pointViews.Count <= 2)
            {
                return true;
            }
            var pointView1 = pointViews.@get(0);
            var pointView2 = pointViews.@get(pointViews.Count - 1);
            return _getConnectedStatus(pointView2, pointView1);
        }

        /// <summary>
        /// Decides whether pointView should be joined to nextPointView. For a category plot it
        /// finds each point's category position, returns false when an index is negative or a
        /// position is missing, then checks invalid points, identity, adjacency and the points in
        /// between. Other plots use the same index checks without category positions. Example:
        /// index 2 at category 3 and index 3 at category 5 have no points between them, so the
        /// result is false under NoPoint and true otherwise.
        /// </summary>
        public bool _getConnectedStatus(ICartesianPointView pointView, ICartesianPointView nextPointView)
        {
            var plotView = _owner._getCartesianPlotView();
            var plotData = plotView._getCartesianPlotDataModel();
            var showNulls = plotView._showNulls();
            var showNaNs = plotView._showNaNs();
            if (plotData is ICartesianCategoryPlotData)
            {
                ICartesianCategoryPlotData categoryPlotData = plotData as ICartesianCategoryPlotData;
                double? thisValueIndex = null;
                double? thatValueIndex = null;
                // Number of x categories; the wrap-around check below treats count as the last
                // position and 1 as the first.
                double count = _owner._getCartesianGroupDataModel()._x()._dimensionValues().Count;
                if (plotView._xAxisView()._scaleModel._scale is IOrdinalAxisScale)
                {
                    // With an ordinal x scale the points supply their own x value index. Otherwise
                    // the index is found by searching the category models for each point's x key.
                    thisValueIndex = pointView._getXValueIndex();
                    thatValueIndex = nextPointView._getXValueIndex();
                }
                else
                {
                    var thisXValue = pointView._getXValue();
                    var thatXValue = nextPointView._getXValue();
                    for (var i = 0; i < categoryPlotData.categoryModels.Count; i++)
                    {
                        var categoryModel = categoryPlotData.categoryModels[i];
                        if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(categoryModel.key, thisXValue))
                        {
                            // When several category keys match, the last matching index wins,
                            // because the loop does not stop.
                            thisValueIndex = i;
                        }
                        if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(categoryModel.key, thatXValue))
                        {
                            thatValueIndex = i;
                        }
                    }
                }

                var thisIndex = pointView._index();
                var thatIndex = nextPointView._index();
                // Counts every point view, not only the viewport ones, so all indexes below refer
                // to the full point list.
                var pointViewCount = _getPointViews().Count;
                if (thisIndex >= 0 && thatIndex >= 0)
                {
                    if (thisValueIndex != null && thatValueIndex != null)
                    {
                        var thisXValueIndex = (double)thisValueIndex.Value;
                        var thatXValueIndex = (double)thatValueIndex.Value;

                        //如果二者中有一方是无效值
                        if (pointView._dataScaleFilteredType == _DataScaleFilteredType._invalid || nextPointView._dataScaleFilteredType == _DataScaleFilteredType._invalid)
                        {
                            return false;
                        }

                        //如果二者是同一个点
                        if (thisIndex == thatIndex)
                        {
                            return true;
                        }

                        //如果二者相差一个点
                        if (thisIndex + 1 == thatIndex || (thisIndex == pointViewCount - 1 && thatIndex == 0))
                        {
                            // Neighbouring points join directly only when their categories are
                            // also adjacent, including the wrap from the last category back to the
                            // first.
                            if (thisXValueIndex + 1 == thatXValueIndex || (thisXValueIndex == count && thatXValueIndex == 1))
                            {
                                return true;
                            }
                        }

                        //先记录二者之间所有的点序号, 记在集合intervals中
                        List<int> intervals = new List<int>();
                        if (thisIndex <= thatIndex)
                        {
                            for (var i = thisIndex + 1; i < thatIndex; i++)
                            {
                                intervals.push(i);
                            }

                        }
                        else
                        {
                            for (var i = thisIndex + 1; i < pointViewCount; i++)
                            {
                                intervals.push(i);
                            }
                            for (var j = 0; j < thatIndex; j++)
                            {
                                intervals.push(j);
                            }
                        }

                        if (intervals.Count > 0)
                        {
                            foreach (var interval in intervals)
                            {
                                var pointView_ = _getPointViews().@get(interval);
                                // Any invalid point in between breaks the line. Under NoPoint, a
                                // null or NaN value breaks it too, and for range points so does a
                                // null or NaN previous value.
                                if (pointView_._dataScaleFilteredType == _DataScaleFilteredType._invalid)
                                {
                                    return false;
                                }
                                var displayValue = pointView_._getDisplayValue();
                                if (displayValue != null)
                                {
                                    if (displayValue.value == null && showNulls == ShowNulls._NoPoint)
                                    {
                                        return false;
                                    }
                                    if (Functions.isNaN(displayValue.value) && showNaNs == ShowNulls._NoPoint)
                                    {
                                        return false;
                                    }
                                    if (pointView_._isRangePointView())
                                    {
                                        if (displayValue.previous == null && showNulls == ShowNulls._NoPoint)
                                        {
                                            return false;
                                        }
                                        if (Functions.isNaN(displayValue.previous) && showNaNs == ShowNulls._NoPoint)
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                            // A mismatch between the number of points in between and the category
                            // gap minus one means some categories have no point. Then
                            // ConnectedPoints joins the line, NoPoint breaks it, and any other
                            // setting joins it.
                            if (intervals.Count != thatXValueIndex - thisXValueIndex - 1)
                            {
                                if (showNulls == ShowNulls._ConnectedPoints)
                                {
                                    return true;
                                }
                                else if (showNulls == ShowNulls._NoPoint)
                                {
                                    return false;
                                }
                            }
                            return true;
                        }

                        // No points lie between the two, yet their categories are not adjacent, so
                        // the same null-setting rule decides.
                        if (showNulls == ShowNulls._ConnectedPoints)
                        {
                            return true;
                        }
                        else if (showNulls == ShowNulls._NoPoint)
                        {
                            return false;
                        }

                        return true;
                    }
                }

                // Reached when an index is negative or a category position could not be found.
                return false;
            }
            else
            {
                var thisIndex = pointView._index();
                var thatIndex = nextPointView._index();
                // Non-category plots use only point order. There is no category-gap check, so only
                // the points in between can break the line.
                if (thisIndex < 0 || thatIndex < 0)
                {
                    return false;
                }

                if (pointView._dataScaleFilteredType == _DataScaleFilteredType._invalid || nextPointView._dataScaleFilteredType == _DataScaleFilteredType._invalid)
                {
                    return false;
                }

                // Neighbouring indexes, including the wrap from the last point to the first, are
                // always connected here.
                if (thisIndex + 1 == thatIndex || (thisIndex == _getPointViews().Count - 1 && thatIndex == 0))
                {
                    return true;
                }

                List<int> intervals = new List<int>();
                if (thisIndex <= thatIndex)
                {
                    for (var i = thisIndex + 1; i < thatIndex; i++)
                    {
                        intervals.push(i);
                    }
                }
                else
                {
                    for (var i = thisIndex + 1; i < _getPointViews().Count; i++)
                    {
                        intervals.push(i);
                    }
                    for (var j = 0; j < thatIndex; j++)
                    {
                        intervals.push(j);
                    }
                }

                foreach (var interval in intervals)
                {
                    var pointView_ = _getPointViews().@get(interval);
                    if (pointView_._dataScaleFilteredType == _DataScaleFilteredType._invalid)
                    {
                        return false;
                    }
                    var displayValue = pointView_._getDisplayValue();
                    if (displayValue != null)
                    {
                        if (displayValue.value == null && showNulls == ShowNulls._NoPoint)
                        {
                            return false;
                        }
                        if (Functions.isNaN(displayValue.value) && showNaNs == ShowNulls._NoPoint)
                        {
                            return false;
                        }
                        if (pointView_._isRangePointView())
                        {
                            if (displayValue.previous == null && showNulls == ShowNulls._NoPoint)
                            {
                                return false;
                            }
                            if (Functions.isNaN(displayValue.previous) && showNaNs == ShowNulls._NoPoint)
                            {
                                return false;
                            }
                        }
                    }
                }
                // Every point in between passed the invalid, null and NaN checks, so the two
                // points connect.
                return true;
            }
        }

        public override IDetailValue _getDetailValue()
        {
            return _data._detailValue();
        }

        public override bool _isVisible()
        {
            // A filtered series is hidden whatever the base visibility says.
            if (_isFiltered())
            {
                return false;
            }
            return base._isVisible();
        }

        public ICartesianSeriesData _getCartesianSeriesDataModel()
        {
            // The as-cast yields null if the data is not Cartesian series data, and callers here
            // do not check for that.
            return (_data as ICartesianSeriesData);
        }

        public ICartesianGroupView _getCartesianGroupView()
        {
            // Likewise null when the owner is not a Cartesian group view.
            return (_owner as ICartesianGroupView);
        }

        public List<ICartesianPointView> _getCartesianPointViews()
        {
            // Exposes the typed point views as the Cartesian point view interface.
            return _getPointViews().asArray<ICartesianPointView>();
        }

        public bool _hasSelection()
        {
            // True as soon as any point view is selected; an empty series returns false.
            var pointViews = _getPointViews();
            foreach (var pointView in pointViews)
            {
                if (pointView._isSelected())
                {
                    return true;
                }
            }
            return false;
        }

        public void _traverseCartesianPointView<TContext>(ITraverseCallbackWithContext<ICartesianPointView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            // Visits every point view, not only the viewport ones, passing the caller's context
            // through.
            _TraverseUtility._traverseArrayWithTraverseContext<ICartesianPointView, TPointView, TContext>(callback, _getPointViews(), context, false);
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Answers the Cartesian series interface name with itself and leaves every other name
            // to the base class.
            if (name == "ICartesianSeriesView")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
