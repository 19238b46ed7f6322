/*
 * Builds, fills and reports reference lines drawn over a cartesian plot. `_buildOverlayItemViews`
 * slices each group's data, either per group or for the whole plot. It keeps the slices that pass
 * the detail-key and value-field filters and creates one item view per remaining slice; the item
 * type depends on the axis mode and the resolved axis. `useData` then initializes those items and
 * gives each one position value. That value is either a configured fixed value converted to a
 * number, or an aggregate of the slice's x or y values. The item list returned by `_itemViews()`
 * is shared by styling, label traversal and the overlay item models.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Reference-line overlay for cartesian plots; `queryInterface` reports it as
    /// `IReferenceLineCartesianOverlayView` in addition to whatever the base class answers.
    /// </summary>
    public class _ReferenceLineCartesianOverlayView : _CartesianOverlayView<ICartesianPlotView, IReferenceLineDefinition>, IReferenceLineCartesianOverlayView
    {
        public _ReferenceLineCartesianOverlayView(ICartesianPlotView ownerView, IReferenceLineDefinition definition) : base(ownerView, definition)
        {
        }

        #region overlay items
        /// <summary>
        /// Casts the definition held by the base class; every option lookup in this class goes
        /// through it.
        /// </summary>
        public IReferenceLineDefinition _referenceLineOverlayDefinition()
        {
            return (IReferenceLineDefinition)_definition;
        }
        /// <summary>
        /// Palette colors are skipped when the option has an explicit stroke, or when lines are
        /// grouped without legend text. For example, a group-level line with no fixed value and a
        /// null `legendText` returns false.
        /// </summary>
        protected virtual bool _shouldApplyColorFromPalette()
        {
            IReferenceLineOverlayOption option = _referenceLineOverlayDefinition()._getReferenceLineOverlayOption();
            if (option.style != null && option.style.stroke != null)
            {
                return false;
            }
            if (_isGroup() && option.legendText == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Item views re-run their style initialization only when palette coloring applies;
        /// otherwise this override leaves them untouched and does not call the base.
        /// </summary>
        public override void _initializeStyle()
        {
            if (_shouldApplyColorFromPalette())
            {
                foreach (var itemView in _itemViews())
                {
                    itemView._initializeStyle();
                }
            }
        }

        /// <summary>
        /// A fixed `value` always forces plot-level lines, even when `detailLevel` is `group`,
        /// because one constant position has nothing to vary by group.
        /// </summary>
        protected bool _isGroup()
        {
            IReferenceLineOverlayOption option = _referenceLineOverlayDefinition()._getReferenceLineOverlayOption();
            if (option.value != null)
            {
                return false;
            }
            return option.detailLevel == DetailLevel.group;
        }

        /// <summary>
        /// The third argument is true only when no fixed value is configured, so the slicer is told
        /// whether the lines are data-driven.
        /// </summary>
        protected virtual List<_CartesianOverlayDataSlice> _getDataSlices(ICartesianOverlayGroupView overlayGroupView)
        {
            var level = _isGroup() ? DetailLevel.group : DetailLevel.plot;
            return new _CartesianOverlayDataSlicer()._slice(overlayGroupView._getCartesianGroupView(), level, _referenceLineOverlayDefinition()._getReferenceLineOverlayOption().value == null);
        }

        /// <summary>
        /// Runs the base step first, then appends one candidate item per slice of every group view;
        /// slices rejected in `_createOverlayItemView` add nothing.
        /// </summary>
        public override void _buildOverlayItemViews()
        {
            base._buildOverlayItemViews();

            var groupViews = this._getGroupViews();
            foreach (var groupView in groupViews)
            {
                var slices = this._getDataSlices(groupView);
                foreach (var slice in slices)
                {
                    this._createOverlayItemView(slice, groupView);
                }
            }
        }

        /// <summary>
        /// With no `field` list every slice passes. Otherwise the slice's value field name must
        /// appear in `option.field`. A slice with no value field is rejected once a list is set.
        /// </summary>
        protected virtual bool _valueFieldFilter(_CartesianOverlayDataSlice slice, IValueEncodingDefinition valueDefinition)
        {
            IReferenceLineOverlayOption option = _referenceLineOverlayDefinition()._getReferenceLineOverlayOption();
            if (option.field == null)
            {
                return true;
            }
            var associatedDataFieldName = slice._valueField();
            if (associatedDataFieldName != null)
            {
                return option.field.indexOf(associatedDataFieldName) >= 0;
            }
            return false;
        }

        /// <summary>
        /// Slices without a series view always pass. For the others, the detail-key policy chosen
        /// from the plot's plugins decides whether `option.detailKey` matches the series' detail
        /// value.
        /// </summary>
        protected virtual bool _sliceDetailKeyFilter(_CartesianOverlayDataSlice slice)
        {
            IReferenceLineOverlayOption option;
            IPlotDefinition plot;
            if (slice._seriesView() != null)
            {
                plot = _owner._getDefinition();
                option = this._referenceLineOverlayDefinition()._getReferenceLineOverlayOption();
                return _BuildInOverlayDetailKeyPolicyBuilderCollection._buildInOverlayDetailKeys()._overlayDetailKey(plot._plotConfigOption.plugins, plot._pluginCollection)._containsDetailKey(option.detailKey, slice._seriesView()._getCartesianSeriesDataModel()._detailValue());
            }
            return true;
        }

        /// <summary>
        /// The checks run in a fixed order: text plots get no reference lines, then the detail-key
        /// filter and the value-field filter apply. Slices without points are dropped. Only a
        /// surviving item receives its label, optional legend text and label layout before being
        /// stored.
        /// </summary>
        protected void _createOverlayItemView(_CartesianOverlayDataSlice slice, ICartesianOverlayGroupView overlayGroupView)
        {
            if (_owner is ITextCartesianPlotView)
            {
                return;
            }

            if (!this._sliceDetailKeyFilter(slice))
            {
                return;
            }

            var valueDefinition = overlayGroupView._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
            if (!this._valueFieldFilter(slice, valueDefinition))
            {
                return;
            }

            if (slice._pointViews().Count > 0)
            {
                var itemView = this._getOverlayItemView(this, overlayGroupView, slice);
                if (itemView != null)
                {
                    itemView._label(this._getLabel());
                    var legendText = this._getLegendText();
                    // A null legend text is not passed on, so the item keeps whatever legend text
                    // it already has.
                    if (legendText != null)
                    {
                        itemView._setLegendText(legendText);
                    }
                    this._injectLabelLayout(itemView);
                    _itemViews().push(itemView);
                }
            }
        }

        /// <summary>
        /// Picks the item class: `xy` mode always uses the xy line. Radial and every other mode use
        /// the line variant when `_isXAxis` is true and the circle variant otherwise.
        /// </summary>
        private IReferenceLineCartesianOverlayItemView _getOverlayItemView(IReferenceLineCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice _CartesianOverlayDataSlice)
        {
            AxisMode axisMode = overlayView._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
            if (axisMode == AxisMode.xy)
            {
                return new _ReferenceLineXyCartesianOverlayItemView(overlayView, overlayGroupView, _CartesianOverlayDataSlice);
            }
            if (axisMode == AxisMode.radial)
            {
                if (this._isXAxis())
                {
                    return new _LineReferenceLineRadialCartesianOverlayItemView(overlayView, overlayGroupView, _CartesianOverlayDataSlice);
                }
                return new _CircleReferenceLineRadialCartesianOverlayItemView(overlayView, overlayGroupView, _CartesianOverlayDataSlice);
            }
            if (this._isXAxis())
            {
                return new _LineReferenceLinePolygonalCartesianOverlayItemView(overlayView, overlayGroupView, _CartesianOverlayDataSlice);
            }
            return new _CircleReferenceLinePolygonalCartesianOverlayItemView(overlayView, overlayGroupView, _CartesianOverlayDataSlice);
        }

        /// <summary>
        /// `swapAxes` inverts the result. For `axis` x with `swapAxes` false this returns false;
        /// for y with `swapAxes` false it returns true; setting `swapAxes` flips both.
        /// </summary>
        private bool _isXAxis()
        {
            AxisType axis = _referenceLineOverlayDefinition()._getReferenceLineOverlayOption().axis;
            bool swapAxes = _definition._getPlotDefinition()._plotConfigOption.swapAxes;
            if (axis == AxisType.x)
            {
                return swapAxes;
            }
            return !swapAxes;
        }

        /// <summary>
        /// Returns null when no label option exists, and the item then gets a null label.
        /// </summary>
        private string _getLabel()
        {
            IReferenceLineOverlayOption option = _referenceLineOverlayDefinition()._getReferenceLineOverlayOption();
            if (option.label != null)
            {
                return option.label.text;
            }
            return null;
        }

        private string _getLegendText()
        {
            IReferenceLineOverlayOption option = _referenceLineOverlayDefinition()._getReferenceLineOverlayOption();
            return option.legendText;
        }

        /// <summary>
        /// Items must be initialized before data is pushed into them; both steps work only on items
        /// already created by `_buildOverlayItemViews`.
        /// </summary>
        public override void useData()
        {
            this._initializeItemViews();
            this._updateItemsData();
        }

        private void _initializeItemViews()
        {
            foreach (var itemView in _itemViews())
            {
                itemView.initialize();
            }
        }

        private void _injectLabelLayout(IReferenceLineCartesianOverlayItemView itemView)
        {
            if (itemView != null)
            {
                _BuildInReferenceLineLabelLayoutInjectorCollection.defaultBuildInReferenceLineLabelLayoutInjectors().injectReferenceLineLabelLayout(itemView, _definition._getPlotDefinition()._plotConfigOption.plugins, _definition._pluginCollection);
            }
        }

        /// <summary>
        /// In data-driven mode each item aggregates its own slice. An item whose selected value
        /// list is null is not updated at all. In fixed mode the position is computed once and the
        /// same number goes to every item.
        /// </summary>
        private void _updateItemsData()
        {
            IReferenceLineOverlayOption option = _referenceLineOverlayDefinition()._getReferenceLineOverlayOption();
            if (option.value == null)
            {
                foreach (var itemView in _itemViews())
                {
                    var itemView2 = itemView as IReferenceLineCartesianOverlayItemView;
                    var slice = itemView2._slice();
                    var data = this._extractData(slice);
                    List<double?> values;
                    // Any axis other than x reads the y values.
                    if (option.axis == AxisType.x)
                    {
                        values = data.xs;
                    }
                    else
                    {
                        values = data.ys;
                    }
                    if (values != null)
                    {
                        // Nulls are removed before aggregation, so [1, null, 3] is aggregated as
                        // [1, 3].
                        values = values.Where(a => a.HasValue).ToList();
                        double? value = _ReferenceLineAggregater.aggregate(values, option);
                        itemView2._updateData(value);
                    }
                }
            }
            else
            {
                double value = this._getPositionValueByPositionUnit(option.value, option.axis);
                foreach (var itemView in _itemViews())
                {
                    (itemView as IReferenceLineCartesianOverlayItemView)._updateData(value);
                }
            }
        }

        /// <summary>
        /// Virtual so subclasses can choose which point values a slice yields; the default passes
        /// fixed flags `true` and `false` to the extractor.
        /// </summary>
        protected virtual IXyPoints _extractData(_CartesianOverlayDataSlice slice)
        {
            return _CartesianPointDataExtractor.extract(slice, true, false);
        }

        private double _getPositionValueByPositionUnit(object positionUnit, AxisType axis)
        {
            return this._getPositionValue(_owner, positionUnit, axis);
        }

        /// <summary>
        /// Resolves a configured position against every group's x or y dimension. On a non-ordinal
        /// scale, a string position is parsed as a date when any field of that dimension is a date
        /// field. On an ordinal scale, the dimension values are searched for a match, and a match
        /// replaces `value` with that dimension value's `_value()`. A replacement from one group
        /// carries into the checks for later groups, and the final `value` is converted to a number
        /// at the end.
        /// </summary>
        private double _getPositionValue(ICartesianPlotView plotView, object positionUnit, AxisType axis)
        {
            object value = positionUnit;
            foreach (var groupData in plotView._getCartesianPlotDataModel()._getCartesianGroupsData())
            {
                IDimension dimension = null;
                if (axis == AxisType.x)
                {
                    dimension = groupData._x();
                }
                else if (axis == AxisType.y)
                {
                    dimension = groupData._y();
                }
                if (dimension._getDefinition()._getDefaultScaleType() != ScaleType.ordinal)
                {
                    IDimensionDefinition definition = dimension._getDefinition();
                    if (definition == null)
                    {
                        continue;
                    }
                    IDataFieldDefinition[] fieldDefinitions = definition._getDataFieldDefinitions();
                    for (int index = 0; index < fieldDefinitions.Length; index++)
                    {
                        IDataFieldDefinition fieldDefinition = fieldDefinitions[index];
                        // The string test uses the original `positionUnit`, not a value already
                        // replaced by an earlier group.
                        if (fieldDefinition != null && fieldDefinition._getDataField() is IDateDataField && _Utility._anyObjectIsString(positionUnit))
                        {
                            value = _Utility._parseDate(_AnyTypeUtility._toStringOrNull(positionUnit));
                            break;
                        }
                    }
                    continue;
                }
                foreach (var dimensionValue in dimension._dimensionValues())
                {
                    DataValueType rawValue = dimensionValue.rawValue;
                    // Date categories are compared by time value rather than by the equality
                    // comparer. A string position is parsed as a date; otherwise the current
                    // `value` is used when it is numeric.
                    if (rawValue != null && _DataValueTypeHelper._isDate(rawValue))
                    {
                        Date date = (Date)rawValue;
                        double? number = null;
                        if (_Utility._anyObjectIsString(positionUnit))
                        {
                            number = _Utility._parseDate(_AnyTypeUtility._toStringOrNull(positionUnit));
                        }
                        else if (_Utility._anyObjectIsNumber(value))
                        {
                            number = _Utility._anyObjectToNumber(value);
                        }
                        // For example, the position "2020-01-01" matches a category whose date has
                        // the same `valueOf()`, and `value` becomes that category's `_value()`.
                        if (number.HasValue && date.valueOf() == number.Value)
                        {
                            value = dimensionValue._value();
                            break;
                        }
                        continue;
                    }
                    // Non-date categories match through the data-value equality comparer after the
                    // current value is converted to a data value type.
                    if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(dimensionValue.rawValue, _DataValueTypeHelper._toDataValueType(value)))
                    {
                        value = dimensionValue._value();
                        break;
                    }
                }
            }
            // The conversion rules are: null becomes 0, a number is kept, and an empty string
            // becomes NaN. Other strings go through `Functions.ToNumber`, booleans become 1 or 0,
            // dates become their time value, and anything else becomes NaN.
            if (value == null)
            {
                return 0;
            }
            if (_Utility._anyObjectIsNumber(value))
            {
                return _Utility._anyObjectToNumber(value);
            }
            if (_Utility._anyObjectIsString(value))
            {
                if (_Utility._isNullOrEmptyString(_Utility._anyObjectToString(value)))
                {
                    return double.NaN;
                }
                return Functions.ToNumber(value);
            }
            if (_Utility._anyObjectIsBoolean(value))
            {
                return _Utility._anyObjectToBoolean(value) ? 1 : 0;
            }
            if (_Utility._anyObjectIsDate(value))
            {
                return _Utility._anyObjectToDate(value).valueOf();
            }
            return double.NaN;
        }

        #endregion
        #region IReferenceLineCartesianOverlayView
        /// <summary>
        /// Each call builds a new list by converting every current item view to its overlay item
        /// model.
        /// </summary>
        public List<IOverlayItemModel> overlayItems
        {
            get
            {
                return _itemViews().slice().map(a => (IOverlayItemModel)a._toOverlayItemModel());
            }
        }
        /// <summary>
        /// Visits the label view of each item, skipping items without one. After each callback it
        /// stops early if the context requests cancellation; a null context never cancels.
        /// </summary>
        public void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            foreach (var itemView in _itemViews())
            {
                var labelView = (itemView as IReferenceLineCartesianOverlayItemView)._labelView();
                if (labelView != null)
                {
                    callback(labelView, context);
                    if (context != null)
                    {
                        if (context._cancel)
                        {
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #region Range
        /// <summary>
        /// Each call returns a new range policy bound to this overlay view.
        /// </summary>
        public IOverlayRangePolicy buildRangePolicy()
        {
            return new _CartesianReferenceLineOverlayRangePolicy(this);
        }
        #endregion


        /// <summary>
        /// Answers its own interface name directly and defers every other name to the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IReferenceLineCartesianOverlayView") return this;
            return base.queryInterface(name);
        }
    }
}
