/*
 * Builds and styles the view of one series on a Cartesian plot. It turns the series data into
 * point views, either one per data point or one per x category with empty placeholders for missing
 * categories, and lays out only the point views still in the viewport. It finds the series style
 * option by matching the y value definition and the detail key, and caches that style along with a
 * hashed identity string. Styles are layered in a fixed order, from default to context to data
 * point to color. _getConnectedStatus decides whether two point views may be joined, based on the
 * gap settings for nulls and NaNs.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseCartesianSeriesView<TOwnerView, TPointView> : _BaseSeriesView<TOwnerView, TPointView, ICartesianSeriesData>,
        ICartesianSeriesView where TOwnerView : ICartesianGroupView
        where TPointView : ICartesianPointView
    {
        /// <summary>
        /// Holds the result of _findSeriesStyle. It is null until the first _seriesStyle call, and
        /// it also stays null when no style matches, so an unmatched series searches again on every
        /// call.
        /// </summary>
        private ISeriesStyleOption _seriesStyle_;
        /// <summary>
        /// Holds the hashed identity from _createIdentityContent; once set it is returned without
        /// recomputing.
        /// </summary>
        private string _identityContent_;
        /// <summary>
        /// Holds the gradient color scale; nothing here sets it except _setGradientColorScale.
        /// </summary>
        private ILinearGradientColorScale _gradientColorScale_;

        /// <summary>
        /// Subclasses build the concrete point view. _appendPointViews passes null data to get an
        /// empty placeholder, and it drops any null view that comes back.
        /// </summary>
        protected abstract TPointView _createCartesianPointView(ICartesianSeriesView seriesView, ICartesianPointData data);

        public _BaseCartesianSeriesView(TOwnerView ownerView, ICartesianSeriesData data)
            : base(ownerView, data)
        {
            _identityContent_ = null;
            _gradientColorScale_ = null;
            _seriesStyle_ = null;
        }

        /// <summary>
        /// Returns what _cloneOf gives for the first style whose valueField equals the y value
        /// definition's identifier and whose key matches the series detail key. For example,
        /// valueField "Sales" with key "East" matches a series whose y identifier is "Sales" and
        /// whose detail key is "East". Returns null if the list is null, if there is no y
        /// definition or detail value, or if nothing matches.
        /// </summary>
        protected ISeriesStyleOption _findSeriesStyle(List<ISeriesStyleOption> seriesStyleOptions)
        {
            if (seriesStyleOptions == null) return null;

            // Both the y value definition and the detail value are needed for a match; a series
            // without a detail dimension never gets a series style.
            var valueDef = _getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
            var df = _getCartesianSeriesDataModel()._detailValue();
            if (valueDef != null && df != null)
            {
                foreach (var style in seriesStyleOptions)
                {
                    if (style != null && valueDef._getIdentifier() == style.valueField
                        && _OptionUtility._isDataEqualsConfigData(df._key(), style.key))
                    {
                        return _SeriesStyleOptionCloneMarker._seriesStyleOptionCloneMarker._cloneOf(style);
                    }
                }
            }

            return null;
        }

        protected ICartesianPlotView _getCartesianPlotView()
        {
            return _getCartesianGroupView()._getCartesianPlotView();
        }

        /// <summary>
        /// The axis mode comes from the plot definition reached through the owner group view, so
        /// every series in a plot shares it.
        /// </summary>
        protected AxisMode _getAxisMode()
        {
            return _owner._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
        }

        protected bool _isSwapedAxes()
        {
            return _owner._getCartesianPlotView()._isSwapedAxes();
        }

        /// <summary>
        /// Goes through _createIdentityContent, which computes the identity on the first call and
        /// caches it.
        /// </summary>
        public string _getIdentityContent()
        {
            return _createIdentityContent();
        }

        public int _index()
        {
            return _getCartesianSeriesDataModel()._index();
        }

        /// <summary>
        /// Starts from the plot-level symbols setting; a matched series style replaces it only when
        /// its own symbols value is non-null.
        /// </summary>
        public bool? _symbols()
        {
            bool? symbols = _getCartesianPlotView()._getCartesianPlotDefinition()._plotConfigOption.symbols;

            var style = _seriesStyle();
            if (style != null && style.symbols != null)
            {
                symbols = style.symbols;
            }
            return symbols;
        }

        public ILinearGradientColorScale _getGradientColorScale()
        {
            return _gradientColorScale_;
        }
        public void _setGradientColorScale(ILinearGradientColorScale value)
        {
            _gradientColorScale_ = value;
        }

        public override ISeriesStyleOption _getSeriesStyleOption()
        {
            return _seriesStyle();
        }

        /// <summary>
        /// Lazily looks up the style among the plot config's seriesStyles; the cache is used only
        /// when a match was found.
        /// </summary>
        public ISeriesStyleOption _seriesStyle()
        {
            if (_seriesStyle_ == null)
            {
                _seriesStyle_ = _findSeriesStyle(_getCartesianPlotView()._getCartesianPlotDefinition()._plotConfigOption.seriesStyles);
            }
            return _seriesStyle_;
        }

        /// <summary>
        /// Returns the cached identity if it exists, otherwise builds one string and hashes it.
        /// </summary>
        protected override string _createIdentityContent()
        {
            if (_identityContent_ != null) return _identityContent_;

            var dataModel = _getCartesianSeriesDataModel();

            var content = "";
            // Only mirror groups add their mirror dimension key, so two mirrored halves of the
            // same series get different identities.
            if (_getCartesianGroupView() != null)
            {
                var xyData = _getCartesianGroupView()._getCartesianGroupDataModel();
                if (xyData is ICartesianMirrorGroupData)
                {
                    var mirrorData = (xyData as ICartesianMirrorGroupData);
                    content += mirrorData._mirrorDimension()._key();
                }
            }

            content += dataModel._detail();

            // The x identifier is added only when the group has x data and its encoding definition
            // carries an identifier.
            if (dataModel._getCartesianGroupData()._x() != null)
            {
                var encodingDef = dataModel._getCartesianGroupData()._xEncodingDefinition();
                if (encodingDef is IIdentifierEncodingDefinition)
                {
                    var identifier = encodingDef as IIdentifierEncodingDefinition;
                    content += identifier._getIdentifier();
                }
            }

            // The y identifier plus its aggregate name, if any, separates series that share a
            // field but aggregate it differently; aggregate and range definitions are checked
            // separately because each exposes its own _aggregate.
            var valueDef = dataModel._getCartesianGroupData()._yValueDefinition();
            content += valueDef._getIdentifier();
            if (valueDef is IAggregateValueEncodingDefinition)
            {
                var agg = (valueDef as IAggregateValueEncodingDefinition)._aggregate;
                if (agg != null)
                {
                    content += _EnumUtility._toStringFromAggregate(agg.Value);
                }
            }
            else if (valueDef is IRangeValueEncodingDefinition)
            {
                var agg = (valueDef as IRangeValueEncodingDefinition)._aggregate;
                if (agg != null)
                {
                    content += _EnumUtility._toStringFromAggregate(agg.Value);
                }
            }

            // The hash is cached, so later changes to the data model do not change this series'
            // identity.
            _identityContent_ = _Utility._hashCode((content == null ? "" : content));
            return _identityContent_;
        }

        /// <summary>
        /// Fills pointViews in one of two modes, chosen by plot type, x and y scale types, and the
        /// plot's null-display setting.
        /// </summary>
        protected override void _appendPointViews(List<TPointView> pointViews, ICartesianSeriesData dataModel)
        {
            var plotView = _getCartesianPlotView();
            var plotData = plotView._getCartesianPlotDataModel();
            var xData = dataModel._getCartesianGroupData()._x();
            var yData = dataModel._getCartesianGroupData()._y();
            var showNulls = plotView._showNulls();

            // The y check relies on the ValueScaleType ordering: any scale type after Ordinal
            // counts as numeric here.
            var isXCategory = xData._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal;
            var isYNumeric = yData._getDefinition()._getDefaultScaleType() > ValueScaleType.Ordinal;
            //By default, the points of the series that use category axis will be added to the plot by the X axis order.
            if (plotData is ICartesianCategoryPlotData && isXCategory && isYNumeric && showNulls == ShowNulls.XAxisOrder)
            {
                var xDimensionValues = dataModel._getCartesianGroupData()._x()._dimensionValues();
                var points = dataModel._getCartesianPointsData();
                // pi walks the data points while i walks the x categories, which assumes the
                // points come in category order. For example, with categories [A, B, C] and points
                // at A and C: A matches point 0, B does not match point 1 and gets a placeholder,
                // and C matches point 1.
                var pi = 0;
                var i = 0;
                for (i = 0; i < xDimensionValues.Count; i++)
                {
                    var point = (pi < points.Count ? points.@get(pi) : null);
                    if (point != null && _DimensionValueEqualityComparer._dimensionValueEqualityComparer._equalsWith(point._xValue(), xDimensionValues.@get(i)))
                    {
                        var pointView = _createCartesianPointView(this, point);
                        // pi advances even when the factory returns null, so the point is used up
                        // without being replaced by a placeholder.
                        pi++;
                        if (pointView == null)
                        {
                            continue;
                        }

                        pointViews.push(pointView);
                    }
                    else
                    {
                        // A category with no data gets an empty point view tagged with that
                        // category's x value, so the series keeps one slot per category.
                        var emptyPointView = _createCartesianPointView(this, null);
                        if (emptyPointView != null)
                        {
                            pointViews.push(emptyPointView);
                            ((ICartesianPointView)emptyPointView)._setXDimensionValue(xDimensionValues.@get(i));
                        }
                    }
                }
            }
            else
            {
                // In every other case there is one view per data point, in data order, with null
                // views skipped.
                foreach (var point in dataModel._getCartesianPointsData())
                {
                    var pointView = _createCartesianPointView(this, point);
                    if (pointView != null)
                    {
                        pointViews.push(pointView);
                    }
                }
            }
        }

        public override IPlotView _getPlotView()
        {
            return _owner._getCartesianPlotView();
        }

        /// <summary>
        /// The axis views come from the owner group view.
        /// </summary>
        public IAxisModel axisX
        {
            get { return _owner._xAxisView(); }
        }

        public IAxisModel axisY
        {
            get { return _owner._yAxisView(); }
        }

        /// <summary>
        /// The identifier of the y value definition of this series' group data.
        /// </summary>
        public string valueDefinition
        {
            get { return _getCartesianSeriesDataModel()._getCartesianGroupData()._yValueDefinition()._getIdentifier(); }
        }

        /// <summary>
        /// The key of the series detail value, or null when the series has no detail dimension.
        /// </summary>
        public DataValueType detail
        {
            get
            {
                var dt = _getCartesianSeriesDataModel()._detailValue();
                if (dt != null)
                {
                    return dt._key();
                }
                return null;
            }
        }

        /// <summary>
        /// Builds the point style model from the matched series style, which may be null.
        /// </summary>
        protected override _DataPointStyleOptionModel _createStyleModel()
        {
            return new _DataPointStyleOptionModel(_seriesStyle());
        }

        /// <summary>
        /// Stores a clone of the rectangle first; only viewport point views (unfiltered and not
        /// scaled out) are laid out.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _updateRectangle(rectangle.clone());

            foreach (var pointView in _viewportPointViews())
            {
                pointView._layout(render, context);
            }
        }

        protected IStyle _defaultStyle()
        {
            var style = _ViewUtility._defaultStyle();

            return style;
        }

        /// <summary>
        /// Color hook, empty here; _applyStyle calls it last, so a subclass's color is applied
        /// after every option layer.
        /// </summary>
        protected virtual void _applyColor(IStyle style)
        {

        }

        /// <summary>
        /// Applies the chart-wide style, then the series style, then the plot style, then the
        /// internal style; per the comment on context styles, later layers overwrite earlier ones.
        /// </summary>
        protected virtual void _applyDataPointStyle(IStyle style, IRenderContext context)
        {
            _OptionUtility._applyStyleOption(style, _getDefinition()._getDvConfigOption().style);
            _OptionUtility._applyDataPointStyleOption(style, _seriesStyle());
            _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.style);
            _OptionUtility._applyDataPointStyleOption(style, _internalStyle());
        }

        /// <summary>
        /// Selected or unselected styles apply only when the plot area has a selection; the hover
        /// style is applied last in this method.
        /// </summary>
        protected void _applyDataPointStyleContext(IStyle style, IRenderContext context)
        {
            // context's styles have lowest priority, so set styles behind context's one can overwrites context's styles 
            if (context.hasSelectionInPlotArea)
            {
                if (_isSelected())
                {
                    _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._getDvConfigOption().selectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.selectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _internalSelectedStyle());

                    // apply color to selectedStyle when chart without selection
                    // effect to client selctable chart, process this situation to the final.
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
                _OptionUtility._applyDataPointStyleOption(style, _getDefinition()._plotConfigOption.hoverStyle);
            }
        }

        /// <summary>
        /// The default style goes first, then context styles (selection and hover), then the data
        /// point layers, then the color hook; this order gives the context styles the lowest
        /// priority among the options.
        /// </summary>
        protected void _applyStyle(IStyle style, IRenderContext context)
        {
            _StyleUtility._applyStyle(style, _defaultStyle());
            _applyDataPointStyleContext(style, context);
            _applyDataPointStyle(style, context);

            _applyColor(style);
        }

        /// <summary>
        /// Point views whose own filtered flag is false.
        /// </summary>
        public List<ICartesianPointView> _filterPointViews()
        {
            return _getCartesianPointViews().filter(a => a._isFiltered() == false);
        }

        /// <summary>
        /// Unfiltered point views that the data scale has not marked FilterOut, i.e. the ones laid
        /// out in the viewport.
        /// </summary>
        public List<ICartesianPointView> _viewportPointViews()
        {
            return _filterPointViews().filter(a => a._dataScaleFilteredType != _DataScaleFilteredType.FilterOut);
        }

        /// <summary>
        /// With two or fewer visible points there is nothing to close, so this returns true.
        /// Otherwise it asks whether the last visible point connects back to the first.
        /// </summary>
        public bool _canAppendPointView()
        {
            var pointViews = _viewportPointViews();
            if (pointViews.Count <= 2) return true;

            var firstPointView = pointViews.@get(0);
            var lastPointView = pointViews.@get(pointViews.Count - 1);

            return _getConnectedStatus(lastPointView, firstPointView);
        }

        /// <summary>
        /// Decides whether pointView and nextPointView may be joined. The category branch compares
        /// both point-view positions and category positions, while the other branch compares only
        /// point-view positions. Any negative index, or an unresolved category index, falls through
        /// to false at the end.
        /// </summary>
        public bool _getConnectedStatus(ICartesianPointView pointView, ICartesianPointView nextPointView)
        {
            var plotView = _owner._getCartesianPlotView();
            var plotModel = plotView._getCartesianPlotDataModel();
            var showNulls = plotView._showNulls();
            var showNaNs = plotView._showNaNs();
            if (plotModel is ICartesianCategoryPlotData)
            {
                var categoryPlotData = plotModel as ICartesianCategoryPlotData;
                var categoryCount = _owner._getCartesianGroupDataModel()._x()._dimensionValues().Count;
                double? fromIndex = null;
                double? toIndex = null;

                var xScale = plotView._xAxisView()._scaleModel._scale;
                // On an ordinal scale the point view reports its category index directly.
                // Otherwise the index is found by matching x values to category keys, and if a key
                // appears more than once the last match wins.
                if (xScale is IOrdinalAxisScale)
                {
                    fromIndex = pointView._getXValueIndex();
                    toIndex = nextPointView._getXValueIndex();
                }
                else
                {
                    var firstXValue = pointView._getXValue();
                    var lastXValue = nextPointView._getXValue();
                    for (var i = 0; i < categoryPlotData.categoryModels.Count; i++)
                    {
                        var categoryModel = categoryPlotData.categoryModels.@get(i);
                        if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(categoryModel.key, firstXValue))
                        {
                            fromIndex = i;
                        }
                        if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(categoryModel.key, lastXValue))
                        {
                            toIndex = i;
                        }
                    }
                }

                var fromPointViewIndex = pointView._index();
                var toPointViewIndex = nextPointView._index();

                //connected case of the pointViews that are partial data
                var viewPortPointCount = _getPointViews().Count;
                //if the two pointViews are non-consecutive but are closed in the viewport,
                //it doesn't matter whether filtered pointView is null or value is NaN
                if (fromPointViewIndex >= 0 && toPointViewIndex >= 0)
                {
                    if (fromIndex != null && toIndex != null)
                    {
                        var from = (double)fromIndex;
                        var to = (double)toIndex;

                        // A point scaled out of the data range is never connected.
                        if (pointView._dataScaleFilteredType == _DataScaleFilteredType.FilterOut
                            || nextPointView._dataScaleFilteredType == _DataScaleFilteredType.FilterOut)
                        {
                            return false;
                        }

                        if (fromPointViewIndex == toPointViewIndex)
                        {
                            //two points are in the same
                            return true;
                        }

                        // Adjacent point views count as connected only if their categories are
                        // adjacent too, with wrap-around at both ends. For example, with 5 views
                        // and 12 categories, views 4 and 0 at categories 11 and 0 connect.
                        if ((fromPointViewIndex + 1 == toPointViewIndex)
                            || (fromPointViewIndex == viewPortPointCount - 1 && toPointViewIndex == 0))
                        {
                            //if the two pointViews are consecutive, return true
                            if ((from + 1 == to) || (from == categoryCount - 1 && to == 0))
                            {
                                //if the data are consecutive, return true
                                return true;
                            }
                        }

                        //Find pointViews between nonadjacent points
                        var pointViewIndexArr = new List<int>();
                        // Collects the indices strictly between the two views, wrapping past the
                        // end. For example, from 3 to 1 with 5 views gives [4, 0].
                        if (fromPointViewIndex <= toPointViewIndex)
                        {
                            for (var i = fromPointViewIndex + 1; i < toPointViewIndex; i++) { pointViewIndexArr.push(i); }
                        }
                        else
                        {
                            for (var i = fromPointViewIndex + 1; i < viewPortPointCount; i++) { pointViewIndexArr.push(i); }
                            for (var i = 0; i < toPointViewIndex; i++) { pointViewIndexArr.push(i); }
                        }

                        if (pointViewIndexArr.Count > 0)
                        {
                            foreach (var pointViewIndex in pointViewIndexArr)
                            {
                                var selectedPointView = _getPointViews().@get(pointViewIndex);
                                // Any scaled-out point in between breaks the line. A null or NaN
                                // value breaks it only when that kind is shown as gaps, and for
                                // non-range points the previous value is checked the same way.
                                if (selectedPointView._dataScaleFilteredType == _DataScaleFilteredType.FilterOut) return false;

                                var numericValue = selectedPointView._getDisplayValue();
                                if (numericValue != null)
                                {
                                    if (numericValue.value == null && showNulls == ShowNulls.Gaps) { return false; }
                                    if (Functions.isNaN(numericValue.value) && showNaNs == ShowNulls.Gaps) { return false; }

                                    if (!selectedPointView._isRangePointView())
                                    {
                                        if (numericValue.previous == null && showNulls == ShowNulls.Gaps) { return false; }
                                        if (Functions.isNaN(numericValue.previous) && showNaNs == ShowNulls.Gaps) { return false; }
                                    }
                                }
                            }
                            //if the number of the collected pointViews is different from the number of filtered data
                            // case of not being selected while the series could be XOut
                            if (pointViewIndexArr.Count != to - from - 1)
                            {
                                if (showNulls == ShowNulls.XAxisOrder) { return true; }
                                if (showNulls == ShowNulls.Gaps) { return false; }
                            }
                            return true;
                        }
                        else
                        {
                            // Non-adjacent points with no views in between are handled by the same
                            // null-display rule.
                            if (showNulls == ShowNulls.XAxisOrder) { return true; }
                            if (showNulls == ShowNulls.Gaps) { return false; }
                            return true;
                        }
                    }
                }
            }
            // should not effect the ordinal and datetime scale.
            else
            {
                // Outside category plots only point-view positions matter, with wrap-around from
                // the last view to the first.
                var fromIndex = pointView._index();
                var toIndex = nextPointView._index();
                //connected case of the pointViews that are partial data
                //if the two pointViews are non-consecutive but are closed in the viewport,
                //it doesn't matter whether filtered pointView is null or value is NaN
                if (fromIndex >= 0 && toIndex >= 0)
                {
                    if (pointView._dataScaleFilteredType == _DataScaleFilteredType.FilterOut
                        || nextPointView._dataScaleFilteredType == _DataScaleFilteredType.FilterOut)
                    {
                        return false;
                    }

                    if ((fromIndex + 1 == toIndex) || (fromIndex == (_getPointViews().Count - 1) && toIndex == 0))
                    {
                        //if the two pointViews are consecutive, return true
                        return true;
                    }

                    //Find pointViews between nonadjacent points
                    var pointViewIndexArr = new List<int>();
                    if (fromIndex <= toIndex)
                    {
                        for (var i = fromIndex + 1; i < toIndex; i++) { pointViewIndexArr.push(i); }
                    }
                    else
                    {
                        for (var i = fromIndex + 1; i < _getPointViews().Count; i++) { pointViewIndexArr.push(i); }
                        for (var i = 0; i < toIndex; i++) { pointViewIndexArr.push(i); }
                    }

                    // Same rules for the in-between points as in the category branch; if none of
                    // them breaks the line, the points connect.
                    foreach (var pointViewIndex in pointViewIndexArr)
                    {
                        var selectedPointView = _getPointViews().@get(pointViewIndex);
                        if (selectedPointView._dataScaleFilteredType == _DataScaleFilteredType.FilterOut) {return false;}

                        var numericValue = selectedPointView._getDisplayValue();
                        if (numericValue != null)
                        {
                            if (numericValue.value == null && showNulls == ShowNulls.Gaps) return false;
                            if (Functions.isNaN(numericValue.value) && showNaNs == ShowNulls.Gaps) return false;

                            if (!selectedPointView._isRangePointView())
                            {
                                if (numericValue.previous == null && showNulls == ShowNulls.Gaps) return false;
                                if (Functions.isNaN(numericValue.previous) && showNaNs == ShowNulls.Gaps) return false;
                            }
                        }
                    }

                    return true;
                }
            }

            // Reached for a negative index, an unresolved category index, or a category case whose
            // indices are missing.
            return false;
        }

        public override ISeriesStyleOption _getSeriesStyle()
        {
            return _seriesStyle();
        }

        public override IDetailValue _getDetailValue()
        {
            return _dataModel._detailValue();
        }
        /// <summary>
        /// A filtered series is hidden no matter what the base visibility says.
        /// </summary>
        public override bool _isVisible()
        {
            if (_isFiltered())
            {
                return false;
            }
            return base._isVisible();
        }

        public ICartesianSeriesData _getCartesianSeriesDataModel()
        {
            return _dataModel;
        }

        public ICartesianGroupView _getCartesianGroupView()
        {
            return (ICartesianGroupView)_owner;
        }

        public List<ICartesianPointView> _getCartesianPointViews()
        {
            return _getPointViews().asArray<ICartesianPointView>();
        }

        /// <summary>
        /// True as soon as any point view reports being selected; an empty series returns false.
        /// </summary>
        public bool _hasSelectedPointView()
        {
            foreach (var cp in _getPointViews())
            {
                if (cp._isSelected())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Hands all point views, not only viewport ones, to the traversal utility with the
        /// caller's context.
        /// </summary>
        public void _traverseCartesianPointView<TContext>(ITraverseCallbackWithContext<ICartesianPointView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            _TraverseUtility._traverseArrayWithTraverseContext(callback, _getPointViews(), context);
        }

        /// <summary>
        /// Answers "ICartesianSeriesView" with this view and leaves other names to the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "ICartesianSeriesView")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
