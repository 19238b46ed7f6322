/*
 * Resolves what a single cartesian data point reports: its x and y values, the y values overridden
 * at layout time, the ratio of its value to category, series or plot totals, and the values that
 * label and tooltip tokens ask for. When the point has data, reads go through `_data`. When it has
 * none, they fall back to the synthetic dimension values and the `_yDisplayValue` /
 * `_yDisplayLowerValue` overrides. Layout code writes those overrides through `_setDisplayValue` /
 * `_setPreviousDisplayValue`, and `_resetLayout` clears them. Token lookups start at
 * `getTokenValue`, which splits the path on dots and sends it to one `_get…Property` or
 * `_get…FromDataPointGroup` helper per token.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    #region	interface ICartesianPointView

    public partial class _BaseCartesianPointView<TDefinition, TOwnerView, TData, TStyleBuilder> : _BasePointView<TDefinition, TOwnerView, TData, TStyleBuilder>
        where TDefinition : class, ICartesianPlotDefinition
        where TOwnerView : class, ICartesianSeriesView, IWithDefinition<TDefinition>
        where TData : class, ICartesianPointData
        where TStyleBuilder : class, IPointStyleBuilder
    {
        /// <summary>
        /// By default the outline is the plain layout rectangle; subclasses can override to report
        /// a different outline.
        /// </summary>
        public virtual IRectangle _getOutlineRectangle()
        {
            return _getRectangle();
        }

        /// <summary>
        /// Returns the numeric x position of the point: the data's x value when there is data,
        /// otherwise the dimension value set through `_setXDimensionValue`, otherwise null.
        /// </summary>
        public double? _getXValueIndex()
        {
            var point = _data;
            if (point != null)
            {
                return point._xValue()._value();
            }

            if (_xDimensionValue != null)
            {
                return _xDimensionValue._value();
            }

            return null;
        }

        /// <summary>
        /// Same fallback order as `_getXValueIndex`, but returns the raw x value (for example a
        /// category string or date) rather than its numeric index.
        /// </summary>
        public DataValueType _getXValue()
        {
            var point = _data;
            if (point != null)
            {
                return point._xValue().rawValue;
            }

            if (this._xDimensionValue != null)
            {
                return this._xDimensionValue.rawValue;
            }

            return null;
        }

        /// <summary>
        /// Used for points without data, so that `_getXValue`, identity building and filter updates
        /// still have an x value to work with.
        /// </summary>
        public void _setXDimensionValue(IDimensionValue dimensionValue)
        {
            this._xDimensionValue = dimensionValue;
        }

        /// <summary>
        /// Clears both y display overrides before a new layout pass. For a point with no data under
        /// `ShowNulls.Zeros`, it puts back the zero values the constructor seeded. That keeps an
        /// empty slot plotted at zero instead of losing its value once the overrides are cleared.
        /// </summary>
        public void _resetLayout()
        {
            this._yDisplayLowerValue = null;
            this._yDisplayValue = null;

            if (this._data == null)
            {
                // Only empty points are re-seeded here; points with data were already zeroed in
                // their data during construction.
                if (this._getCartesianPlotView()._showNulls() == ShowNulls.Zeros)
                {
                    this._yDisplayValue = 0;
                    if (this._yDisplayValueDefinition != null)
                    {
                        _yDisplayValueDefinition._updatevalue(0);
                    }
                    // A range encoding needs a lower bound as well, so the lower override and its
                    // synthetic dimension value are zeroed too.
                    if (this._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition() is IRangeValueEncodingDefinition)
                    {
                        this._yDisplayLowerValue = 0;
                        if (this._yLowerDimensionValue != null)
                        {
                            this._yLowerDimensionValue._updatevalue(0);
                        }
                    }
                }
            }
        }

        private IDetailValue _getDetailValue()
        {
            return this._owner._getCartesianSeriesDataModel()._detailValue();
        }

        /// <summary>
        /// The data's own value, ignoring any display override; null for a point without data.
        /// </summary>
        public double? _value()
        {
            var data = this._data;
            if (data != null)
            {
                return data._value();
            }

            return null;
        }

        /// <summary>
        /// A point counts as a range point either because its data is range data or, when it has no
        /// data, because the group's y encoding is a range encoding.
        /// </summary>
        public bool _isRangePointView()
        {
            if (_data is ICartesianRangeValuePointData)
            {
                return true;
            }
            else if (this._data == null && this._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition() is IRangeValueEncodingDefinition)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the lower bound used when stacking or drawing ranges. The value is also pushed into
        /// the matching lower dimension value, so axis scaling sees the same number.
        /// </summary>
        public void _setPreviousDisplayValue(double? value)
        {
            // The override keeps the value as passed, possibly null. Only the copy pushed into the
            // dimension is coerced to 0 below.
            this._yDisplayLowerValue = value;
            var data = this._data;
            if (data is ICartesianRangeValuePointData)
            {
                var rangeDataPoint = data as ICartesianRangeValuePointData;
                // A null lower bound becomes 0 for the dimension. For example, passing null stores
                // null in `_yDisplayLowerValue` but writes 0 to the data's lower dimension value.
                if (value == null)
                {
                    value = 0;
                }
                rangeDataPoint._updateLowerDimensionValue(value);
            }
            else if (this._data == null && this._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition() is IRangeValueEncodingDefinition)
            {
                if (_yLowerDimensionValue != null)
                {
                    if (value == null)
                    {
                        value = 0;
                    }
                    _yLowerDimensionValue._updatevalue(value);
                }
            }
        }

        /// <summary>
        /// Stores the upper or single display value and mirrors it into the data's dimension value.
        /// Value data updates its only dimension; range data updates its upper one. For empty
        /// points, the synthetic dimension value is updated.
        /// </summary>
        public void _setDisplayValue(double? value)
        {
            this._yDisplayValue = value;
            var data = this._data;
            if (data is ICartesianValuePointData)
            {
                (data as ICartesianValuePointData)._updateDimensionValue(value);
            }
            else if (data is ICartesianRangeValuePointData)
            {
                (data as ICartesianRangeValuePointData)._updateUpperDimensionValue(value);
            }
            else if (this._data == null)
            {
                // The synthetic dimension value exists only when the constructor created it under
                // `ShowNulls.Zeros`, so otherwise nothing is mirrored.
                if (_yDisplayValueDefinition != null)
                {
                    _yDisplayValueDefinition._updatevalue(value);
                }
            }
        }

        /// <summary>
        /// Returns the display override when one is set, otherwise the data's value. Returns null
        /// for range data or missing data when no override exists.
        /// </summary>
        protected double? _displayValue()
        {
            if (this._yDisplayValue != null)
            {
                return this._yDisplayValue;
            }

            var data = this._data;

            if (data is ICartesianValuePointData)
            {
                return (data as ICartesianValuePointData)._getValue();
            }

            return null;
        }

        /// <summary>
        /// Upper bound for range points: the override takes precedence over the data's upper value.
        /// </summary>
        protected double? _displayUpper()
        {
            if (this._yDisplayValue != null)
            {
                return this._yDisplayValue;
            }

            var data = this._data;

            if (data is ICartesianRangeValuePointData)
            {
                return ((ICartesianRangeValuePointData)data)._getUpper();
            }

            return null;
        }

        /// <summary>
        /// For range points: if a lower override exists, it wins. If only the upper override is
        /// set, returns null so that a stale data lower bound is not paired with a new upper value.
        /// Otherwise returns the data's lower value.
        /// </summary>
        protected double? _displayLower()
        {
            var data = this._data;
            if (data is ICartesianRangeValuePointData)
            {
                if (this._yDisplayLowerValue != null)
                {
                    return _yDisplayLowerValue;
                }

                if (this._yDisplayValue != null)
                {
                    return null;
                }

                return ((ICartesianRangeValuePointData)data)._getLower();
            }
            return null;
        }

        /// <summary>
        /// Packs the display pair used for stacking: value with the lower override for value
        /// points, upper with lower for range points, and the raw overrides for empty points.
        /// Returns null when the data is of neither cartesian kind.
        /// </summary>
        public virtual INumberStackValue _getDisplayValue()
        {
            var data = this._data;
            if (data is ICartesianValuePointData)
            {
                return new _NumberStackValueInfo(this._displayValue(), this._yDisplayLowerValue);
            }
            else if (data is ICartesianRangeValuePointData)
            {
                return new _NumberStackValueInfo(this._displayUpper(), this._displayLower());
            }
            else if (this._data == null)
            {
                return new _NumberStackValueInfo(this._yDisplayValue, this._yDisplayLowerValue);
            }

            return null;
        }

        /// <summary>
        /// Builds the y values this point takes up on the axis. A value point gives one entry, or
        /// two once a lower override exists. A range point gives upper then lower. An empty point
        /// gives both overrides, which may be null.
        /// </summary>
        public virtual List<double?> _getYValues(bool isDisplayed)
        {
            var data = this._data;
            if (data is ICartesianValuePointData)
            {
                if (this._yDisplayLowerValue != null)
                {
                    return new List<double?>() { this._displayValue(), this._yDisplayLowerValue };
                }
                else
                {
                    return new List<double?>() { this._displayValue() };
                }
            }
            else if (data is ICartesianRangeValuePointData)
            {
                return new List<double?>() { this._displayUpper(), this._displayLower() };
            }
            else if (this._data == null)
            {
                return new List<double?>() { this._yDisplayValue, this._yDisplayLowerValue };
            }

            // Reached only when data exists but is neither value nor range data.
            return new List<double?>();
        }

        /// <summary>
        /// Marks the data itself as filtered; points without data carry no filter flag here.
        /// </summary>
        public void _setFilter(bool filtered)
        {
            var data = this._data;
            if (data != null)
            {
                data._filtered = filtered;
            }
        }

        public override IPlotView _getPlotView()
        {
            return _owner._getCartesianGroupView()._getCartesianPlotView();
        }

        /// <summary>
        /// A point whose value was null or NaN and not zeroed (see the constructor) counts as
        /// filtered even if the base view does not filter it.
        /// </summary>
        public override bool _isFiltered()
        {
            if (!base._isFiltered())
            {
                return this._xValueIsMissing;
            }

            return true;
        }

        /// <summary>
        /// Share of this point's absolute value in its category's total. For example, a value of
        /// -30 with a category total of 120 gives 0.25. Returns 0 when there is no data, no x value
        /// or a zero total, which avoids dividing by zero.
        /// </summary>
        private double? _getRatioByCategory()
        {
            if (this._data != null && this._data._xValue() != null)
            {
                var denominator = this._data._getCartesianGroupData()._getCartesianPlotData()._totalValueByCategoryValue(this._data);

                if (denominator != 0)
                {
                    var item = this._data;
                    var molecules = Math.abs(item._value());
                    return molecules / denominator;
                }
            }

            return 0;
        }

        /// <summary>
        /// Same as the category ratio, but the denominator is the total over points with the same
        /// detail (series) value.
        /// </summary>
        private double? _getRatioBySeriesKey()
        {
            if (this._data != null && this._data._detailValue() != null)
            {
                var denominator = this._data._getCartesianGroupData()._getCartesianPlotData()._totalValueByDetailsValue(this._data);

                if (denominator != 0)
                {
                    var item = this._data;
                    var molecules = Math.abs(item._value());
                    return molecules / denominator;
                }
            }

            return 0;
        }

        /// <summary>
        /// Share of the point's absolute value in the plot-wide total returned for this data; 0
        /// when that total is zero or there is no data.
        /// </summary>
        private double? _getRatioByTotal()
        {
            if (this._data != null)
            {
                var denominator = this._data._getCartesianGroupData()._getCartesianPlotData()._totalValue(this._data);

                if (denominator != 0)
                {
                    var item = this._data;
                    var molecules = Math.abs(item._value());
                    return molecules / denominator;
                }
            }

            return 0;
        }

        public IRectangle _getRectangle()
        {
            return _rectangle;
        }

        /// <summary>
        /// Any rectangle change must notify `_afterShapeChanged` so dependent shapes are refreshed;
        /// set the rectangle only through this method.
        /// </summary>
        public void _setRectangle(IRectangle value)
        {
            _rectangle = value;
            this._afterShapeChanged();
        }

        /// <summary>
        /// Returns null both when no rectangle exists and when it is the shared
        /// `_Rectangle.ReadOnlyRect` instance. Otherwise it returns a clone, not the stored
        /// rectangle.
        /// </summary>
        public virtual IRectangle _getBoundingRectangle()
        {
            var rect = this._getRectangle();
            if (rect == null || rect == _Rectangle.ReadOnlyRect)
            {
                return null;
            }
            return rect.clone();
        }

        /// <summary>
        /// A point pushed out by data scale filtering (any type other than None) is hidden
        /// regardless of the base visibility; a null filter type counts as unfiltered.
        /// </summary>
        public override bool _isVisible()
        {
            if (this._dataScaleFilteredType != null && this._dataScaleFilteredType != _DataScaleFilteredType.None)
            {
                return false;
            }

            return base._isVisible();
        }

        /// <summary>
        /// Before the lookup, writes the current series key into the data item under the cluster or
        /// stack detail encoding name. A path naming that field then resolves to the series key.
        /// Paths not found in the item fall back to a property lookup on the view itself.
        /// </summary>
        public object _getPointPathPropertyValue(string pointPathPropertyName)
        {
            if (this._data != null)
            {
                var seriesDetailEncodingDefinition = this._getDefinition()._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
                if (seriesDetailEncodingDefinition != null)
                {
                    this._data._setItem(seriesDetailEncodingDefinition._dataFieldDefinition._getDataField()._getEncodingName(), this._getSeriesKey());
                }

                if (this._data._hasKeyInItem(pointPathPropertyName))
                {
                    return this._data._getItem(pointPathPropertyName);
                }
            }

            return _Utility._getPropertyValue(this, pointPathPropertyName);
        }
    }

    #endregion	interface ICartesianPointView

    public partial class _BaseCartesianPointView<TDefinition, TOwnerView, TData, TStyleBuilder> : IPointModel, IScalableView, IQueryShowTooltipModel
    {
        /// <summary>
        /// Identifier of the group's y value encoding; throws if the group has no y value
        /// definition.
        /// </summary>
        public string valueDefinition => _getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition()._getIdentifier();

        public DataValueType detail => _getSeriesKey();

        public DataValueType dimension => this._getXValue();

        /// <summary>
        /// Returns the data's value, not the display override, so stacked positions are not
        /// reflected here.
        /// </summary>
        public DataValueType value
        {
            get
            {
                var data = this._data;
                if (data != null)
                {
                    return data._value();
                }

                return null;
            }
        }

        /// <summary>
        /// Exposes the owner only when it also implements `ISeriesModel`; otherwise null.
        /// </summary>
        public ISeriesModel series
        {
            get
            {
                var ownerView = this._owner;
                return ownerView is ISeriesModel ? (ownerView as ISeriesModel) : null;
            }
        }

        public int index
        {
            get
            {
                return _index();
            }
        }

        /// <summary>
        /// Previous and next rely on `_index()` matching this view's position in the owner's point
        /// view list. The first point has no previous and the last has no next.
        /// </summary>
        public ICartesianPointModel previous
        {
            get
            {
                var seriesIndex = _index();
                if (seriesIndex > 0)
                {
                    return _CartesianPlotViewModelUtility._toCartesianPointModel(this._owner._getCartesianPointViews()[seriesIndex - 1]);
                }

                return null;
            }
        }

        public ICartesianPointModel next
        {
            get
            {
                var seriesIndex = _index();
                if (seriesIndex < this._owner._getCartesianPointViews().Count - 1)
                {
                    return _CartesianPlotViewModelUtility._toCartesianPointModel(this._owner._getCartesianPointViews()[seriesIndex + 1]);
                }

                return null;
            }
        }

        /// <summary>
        /// True when no unfiltered sibling in the same series has a larger value, with nulls
        /// counted as 0. Ties are all maximums: among values 3, 5, 5 both fives report true.
        /// Filtered points and range points are never the maximum.
        /// </summary>
        public virtual bool isMax
        {
            get
            {
                var data = this._data;
                if (data is ICartesianValuePointData)
                {
                    if (this._isFiltered())
                    {
                        return false;
                    }

                    var value = _Utility._toNonNullNumber(this._value(), 0);
                    return this._owner._getCartesianPointViews().some(p =>
                    {
                        if (p._isFiltered())
                        {
                            return false;
                        }

                        return _Utility._toNonNullNumber(p._value(), 0) > value;
                    }) == false;
                }

                return false;
            }
        }

        /// <summary>
        /// Mirror of `isMax`: true when no unfiltered sibling has a smaller value, with nulls
        /// counted as 0. Tied minimums all report true.
        /// </summary>
        public virtual bool isMin
        {
            get
            {
                var data = this._data;
                if (data is ICartesianValuePointData)
                {
                    if (this._isFiltered())
                    {
                        return false;
                    }

                    var value = _Utility._toNonNullNumber(this._value(), 0);
                    return this._owner._getCartesianPointViews().some(p =>
                    {
                        if (p._isFiltered())
                        {
                            return false;
                        }

                        return _Utility._toNonNullNumber(p._value(), 0) < value;
                    }) == false;
                }

                return false;
            }
        }

        public double? offset
        {
            get
            {
                return this._offset;
            }
            set
            {
                _offset = value;
            }
        }

        public override IViewModel parent
            => (IViewModel)this._owner;
    }

    //for token proxy
    public partial class _BaseCartesianPointView<TDefinition, TOwnerView, TData, TStyleBuilder> 
    {
        /// <summary>
        /// Only the percent tokens get a default format, a double format taken from the plot's
        /// string formatting; every other token returns null and keeps its own formatting.
        /// </summary>
        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {
            var tokenPath = syntaxExpression is ITokenSyntaxExpression ? (syntaxExpression as ITokenSyntaxExpression).token : syntaxExpression.syntaxExpression;
            if (tokenPath == "percent" || tokenPath == "percent.value" || tokenPath == "percent.value.detail")
            {
                return _getCartesianPlotView()._stringFormatting().defaultFormat(DataType.Double, true);
            }

            return null;
        }

        public string _getDefaultFormatType()
        {
            return null;
        }

        public IStringFormatting _getStringFormatting()
        {
            return this._getCartesianPlotView()._stringFormatting();
        }

        /// <summary>
        /// Resolves the first key of `path` against `source` through `_AnyValueBinding`; a null or
        /// empty path raises `SVB_INVALID_TOKEN`.
        /// </summary>
        private object _readValueFromArray(object source, List<string> path)
        {
            if (path != null && path.Count > 0)
            {
                foreach (var key in path)
                {
                    return new _AnyValueBinding(key)._getValue(source);
                }
            }

            throw new RuntimeError(ErrorCode.SVB_INVALID_TOKEN, path);
        }

        /// <summary>
        /// Handles "category.value" (the formatted x values) and "category.percent" (the category
        /// ratio). Other sub-properties give null.
        /// </summary>
        private IValue _getCategoryValueFromDataPointGroup(List<string> propertyArray)
        {
            // `shift` removes the first path segment, so any remaining segments are left in the
            // list for nested lookups.
            var data = propertyArray.shift();
            if (data == "value")
            {
                return new _DataValueInfo(_getData()._xValue()._getFormattedValues(), this._getCartesianPlotView()._stringFormatting());
            }
            else if (data == "percent")
            {
                var value = _getRatioByCategory();
                if (value != null)
                {
                    return new _DataValueInfo(value.Value, this._getCartesianPlotView()._stringFormatting());
                }
            }

            return null;
        }

        /// <summary>
        /// Handles "seriesKey.value" (the detail key) and "seriesKey.percent" (the share within the
        /// series total).
        /// </summary>
        private IValue _getSeriesKeyValueFromDataPointGroup(List<string> propertyArray)
        {
            var data = propertyArray.shift();
            if (data == "value")
            {
                return new _DataValueInfo(_getSeriesKey(), this._getCartesianPlotView()._stringFormatting());
            }
            else if (data == "percent")
            {
                var value = _getRatioBySeriesKey();
                if (value != null)
                {
                    return new _DataValueInfo(value.Value, this._getCartesianPlotView()._stringFormatting());
                }
            }

            return null;
        }

        /// <summary>
        /// Handles "total.value", the point's own value, and "total.percent", its share of the plot
        /// total; unlike the other groups the percent result is wrapped even when computed as 0.
        /// </summary>
        private IValue _getTotalValueFromDataPointGroup(List<string> propertyArray)
        {
            var data = propertyArray.shift();
            if (data == "value")
            {
                return new _DataValueInfo(this._value(), this._getCartesianPlotView()._stringFormatting());
            }
            else if (data == "percent")
            {
                return new _DataValueInfo(this._getRatioByTotal(), this._getCartesianPlotView()._stringFormatting());
            }

            return null;
        }

        /// <summary>
        /// Resolves "valueField.label", "valueField.value[.sub]" and "valueField.aggregate". For
        /// range data the value becomes a date or number range object, and any remaining path
        /// segment selects one member of it.
        /// </summary>
        private IValue _getYFieldProperty(List<string> propertyArray)
        {
            var property = propertyArray.shift();
            var valueEncodingDefinition = _owner._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();

            if (property == "label")
            {
                if (valueEncodingDefinition != null)
                {
                    var label = valueEncodingDefinition._getLabel();
                    if (label != null)
                    {
                        return new _DataValueInfo(label, this._getCartesianPlotView()._stringFormatting());
                    }
                }

                return null;
            }
            else if (property == "value")
            {
                var point = _data;
                if (point is ICartesianRangeValuePointData)
                {
                    var rangeDataPoint = point as ICartesianRangeValuePointData;
                    // Both bounds must be dates (or both numbers) for a range object to be built;
                    // mixed or other types give null.
                    if (_DataValueTypeUtility._isDate(rangeDataPoint.lower) && _DataValueTypeUtility._isDate(rangeDataPoint.upper))
                    {
                        var rangeValueInfo = new _DateRangeValueInfo((Date)rangeDataPoint.lower, (Date)rangeDataPoint.upper, this._getCartesianPlotView()._stringFormatting());
                        if (propertyArray == null || propertyArray.Count <= 0)
                        {
                            return rangeValueInfo;
                        }

                        return new _DataValueInfo((Date)_readValueFromArray(rangeValueInfo, propertyArray), this._getCartesianPlotView()._stringFormatting());
                    }
                    else if (_DataValueTypeUtility._isNumber(rangeDataPoint.lower) && _DataValueTypeUtility._isNumber(rangeDataPoint.upper))
                    {
                        var rangeValueInfo = new _NumberRangeValueInfo((double?)rangeDataPoint.lower, (double?)rangeDataPoint.upper, this._getCartesianPlotView()._stringFormatting());
                        if (propertyArray == null || propertyArray.Count <= 0)
                        {
                            return rangeValueInfo;
                        }

                        // Reads one member of the number range object, named by the next path
                        // segment, and wraps it if it is not null.
                        var value = (double?)_readValueFromArray(rangeValueInfo, propertyArray);
                        if (value != null)
                        {
                            return new _DataValueInfo(value, this._getCartesianPlotView()._stringFormatting());
                        }

                        return null;
                    }

                    return null;
                }
                else
                {
                    // Non-range points compute the value from the y encoding definition, through
                    // aggregation for xy and aggregate encodings.
                    var valueDefinition = _owner._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
                    var value = this._getValueByDefinition(valueDefinition, this);
                    if (value != null)
                    {
                        return new _DataValueInfo(value, this._getCartesianPlotView()._stringFormatting());
                    }

                    return null;
                }
            }
            else if (property == "aggregate")
            {
                // The aggregate name comes from whichever of the aggregate or range encoding kinds
                // the definition is. Other kinds fall through to null.
                if (valueEncodingDefinition != null)
                {
                    var aggregateValueEncodingDefinition = valueEncodingDefinition is IAggregateValueEncodingDefinition ? (IAggregateValueEncodingDefinition)valueEncodingDefinition : null;
                    if (aggregateValueEncodingDefinition != null)
                    {
                        var aggregate = aggregateValueEncodingDefinition._aggregate;
                        if (aggregate != null)
                        {
                            var label = _EnumUtility._toStringFromAggregate(aggregate.Value);
                            if (label != null)
                            {
                                return new _DataValueInfo(label, this._getCartesianPlotView()._stringFormatting());
                            }
                        }

                        return null;
                    }

                    var rangeValueEncodingDefinition = valueEncodingDefinition is IRangeValueEncodingDefinition ? (IRangeValueEncodingDefinition)valueEncodingDefinition : null;
                    if (rangeValueEncodingDefinition != null)
                    {
                        var aggregate = rangeValueEncodingDefinition._aggregate;
                        if (aggregate != null)
                        {
                            var label = _EnumUtility._toStringFromAggregate(aggregate.Value);
                            if (label != null)
                            {
                                return new _DataValueInfo(label, this._getCartesianPlotView()._stringFormatting());
                            }
                        }

                        return null;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Handles "dimensionField.label" from the x dimension encoding and "dimensionField.value"
        /// from the raw x value.
        /// </summary>
        protected virtual IValue _getXFieldProperty(List<string> propertyArray)
        {
            var property = propertyArray.shift();
            if (property == "label")
            {
                var dimension = _owner._getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition();
                if (dimension is IDimensionEncodingDefinition)
                {
                    var label = (dimension as IDimensionEncodingDefinition)._getLabel();
                    if (label != null)
                    {
                        return new _DataValueInfo(label, this._getCartesianPlotView()._stringFormatting());
                    }

                    return null;
                }

                return null;
            }
            else if (property == "value")
            {
                var raw = this._getXValue();
                if (raw != null)
                {
                    return new _DataValueInfo(raw, this._getCartesianPlotView()._stringFormatting());
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Resolves a label or key for one level of a hierarchical category axis. `index` selects
        /// the level and defaults to 0; an out-of-range index gives null.
        /// </summary>
        protected virtual IValue _getCategoryFieldProperty(List<string> propertyArray, double? index)
        {
            var property = propertyArray.shift();
            var dimension = _owner._getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition();

            if (dimension is ICategoryEncodingDefinition)
            {
                // A missing index means the first category field.
                if (index == null)
                {
                    index = 0;
                }

                var dimensionFields = (dimension as ICartesianHierarchicalCategoryEncodingDefinition)._dataFieldDefinitions;

                if (dimensionFields != null)
                {
                    if (index >= 0 && index < dimensionFields.Count)
                    {
                        if (property == "label")
                        {
                            var label = dimensionFields[(int)index.Value]._label;
                            if (label != null)
                            {
                                return new _DataValueInfo(label, this._getCartesianPlotView()._stringFormatting());
                            }

                            return null;
                        }
                        else if (property == "value")
                        {
                            var data = _data;
                            if (data != null)
                            {
                                var keys = data._xValue()._keys;
                                // Keys are read from the end. With three keys and index 0, value
                                // is 3 - 0 - 1 = 2, so `keys[2]` is returned; index 2 returns
                                // `keys[0]`.
                                var value = keys.Count - (double)index.Value - 1;

                                var key = keys[(int)value];
                                if (key != null)
                                {
                                    return new _DataValueInfo(key, this._getCartesianPlotView()._stringFormatting());
                                }
                            }

                            return null;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Handles "seriesField.label" from the detail field definition and "seriesField.value"
        /// from the detail key; both need a series detail value with a definition.
        /// </summary>
        private IValue _getSeriesKeyFieldProperty(List<string> propertyArray)
        {
            var property = propertyArray.shift();
            var detailValue = this._getDetailValue();
            if (detailValue != null)
            {
                if (detailValue._definition() != null)
                {
                    if (property == "label")
                    {
                        var label = detailValue._definition()._dataFieldDefinition._label;
                        if (label != null)
                        {
                            return new _DataValueInfo(label, this._getCartesianPlotView()._stringFormatting());
                        }

                        return null;
                    }
                    else if (property == "value")
                    {
                        var key = detailValue._key();
                        if (key != null)
                        {
                            return new _DataValueInfo(key, this._getCartesianPlotView()._stringFormatting());
                        }

                        return null;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Xy encodings aggregate their data field with the default `Aggregate`. Aggregate
        /// encodings use their own aggregate, or the default when it is unset. Other encodings give
        /// null.
        /// </summary>
        private DataValueType _getValueByDefinition(IValueEncodingDefinition definition, IPointView pointView)
        {
            if (definition is IXyValueEncodingDefinition)
            {
                var valueField = definition as IXyValueEncodingDefinition;
                var value = pointView._getAggregateValue(valueField._getDataFieldDefinition(), default(Aggregate));
                return value;
            }
            else if (definition is IAggregateValueEncodingDefinition)
            {
                var aggregateValueEncodingDefinition = definition as IAggregateValueEncodingDefinition;
                return pointView._getAggregateValue(aggregateValueEncodingDefinition._fieldDefinition, _EnumExtension._toNonNullEnum(aggregateValueEncodingDefinition._aggregate, default(Aggregate)));
            }

            return null;
        }

        /// <summary>
        /// Entry point for label and tooltip tokens. For example, token "valueField" with path
        /// "value" calls `_getYFieldProperty(["value"])`. Color, shape and size tokens pass the
        /// unsplit path to the shared utility instead.
        /// </summary>
        public virtual IValue getTokenValue(string token, string path, double? index)
        {
            if (token == null)
            {
                return null;
            }

            // The path must not be null here; it is split before any token is matched.
            var propertyArray = path.split(".");
            if (token == "category")
            {
                return this._getCategoryValueFromDataPointGroup(propertyArray);
            }
            else if (token == "seriesKey")
            {
                return this._getSeriesKeyValueFromDataPointGroup(propertyArray);
            }
            else if (token == "total")
            {
                return this._getTotalValueFromDataPointGroup(propertyArray);
            }
            else if (token == "valueField")
            {
                return this._getYFieldProperty(propertyArray);
            }
            else if (token == "dimensionField")
            {
                return this._getXFieldProperty(propertyArray);
            }
            else if (token == "categoryField")
            {
                return this._getCategoryFieldProperty(propertyArray, index);
            }
            else if (token == "seriesField")
            {
                return this._getSeriesKeyFieldProperty(propertyArray);
            }
            else if (token == "colorField")
            {
                return _PointViewTokenProxyUtility._getColorFieldProperty(this, this._getCartesianPlotView()._stringFormatting(), path);
            }
            else if (token == "shapeField")
            {
                return _PointViewTokenProxyUtility._getShapeFieldProperty(this, this._getCartesianPlotView()._stringFormatting(), path);
            }
            else if (token == "sizeField")
            {
                return _PointViewTokenProxyUtility._getSizeFieldProperty(this, this._getCartesianPlotView()._stringFormatting(), path);
            }

            return null;
        }

        public object getIdentifierValue(string identifier)
        {
            return _PointViewIdentifierProxyUtility.getIdentifierValue(this, identifier);
        }
    }

    public partial class _BaseCartesianPointView<TDefinition, TOwnerView, TData, TStyleBuilder> : IWithSeriesStyle
    {
        public ISeriesStyleOption _getSeriesStyleOption()
        {
            return _owner._getSeriesStyleOption();
        }

        public IDataPointStyleOption _getInternalSeriesStyleOption()
        {
            return _owner._getInternalSeriesStyleOption();
        }
    }

    public partial class _BaseCartesianPointView<TDefinition, TOwnerView, TData, TStyleBuilder> : ISupportConditionalFormattingRuleActionPropertyAccessor
    {
        public IColor _getSeriesColor()
        {
            return _owner._getSeriesColor();
        }
    }

    public partial class _BaseCartesianPointView<TDefinition, TOwnerView, TData, TStyleBuilder> : IQueryInterface
    {
        /// <summary>
        /// Answers for the model, tip and tracker interface names with this view itself; other
        /// names go to the base implementation.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IModel" || name == "IShowTipModel" || name == "IShowTrackerModel")
            {
                return this;
            }

            return base.queryInterface(name);
        }
    }
}
