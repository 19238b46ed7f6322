/*
 * Builds and updates the reference-line overlay items of a cartesian plot.
 * `_buildOverlayItemViews` walks each overlay group view and slices its data. It drops slices
 * rejected by the plot type, detail-key, value-field or empty-point checks, then creates one item
 * view per remaining slice, choosing the kind from the axis mode and orientation. `useData` then
 * initializes each item and pushes it a single number. That number is either the configured fixed
 * `value`, mapped through the plots' dimension values, or an aggregate of the slice's x or y data.
 * The view also exposes overlay item models, label traversal, a range policy and interface lookup.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Reference-line overlay on a cartesian plot, holding one item view per accepted data slice in
    /// `_itemViews()`.
    /// </summary>
    public class _ReferenceLineCartesianOverlayView<TOwnerView, TOption, TDefinition> :
        _BaseCartesianOverlayView<TOwnerView, TOption, TDefinition>,
        ICartesianOverlayView,
        IWithLabelViewTraversal,
        IReferenceLineCartesianOverlayView,
        IEnumerableOverlayModel,
        IOverlayRangeBuilder
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, IReferenceLineOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _ReferenceLineCartesianOverlayView(TOwnerView ownerView, TDefinition definition)
            : base(ownerView, definition)
        {
        }

        public IReferenceLineOverlayOption _getReferenceLineOverlayOption()
        {
            return _getOption() as IReferenceLineOverlayOption;
        }

        /// <summary>
        /// Palette colors are used unless the option sets an explicit stroke, or the overlay is in
        /// group mode without legend text. For example, a fixed `value` with no `legendText`
        /// returns false even when no stroke is set.
        /// </summary>
        protected virtual bool _shouldApplyColorFromPalette()
        {
            var option = _getOption();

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
        /// Item styles are initialized only when palette coloring applies.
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
        /// Group mode holds when a fixed value is configured or the detail level is `Group`.
        /// </summary>
        protected bool _isGroup()
        {
            var option = _getOption() as IReferenceLineOverlayOption;
            return option.value != null || option.detailLevel == DetailLevel.Group;
        }

        protected virtual List<_CartesianOverlayDataSlice> _getDataSlices(ICartesianOverlayGroupView overlayGroupView)
        {
            // Group mode slices per series; otherwise each slice holds detailed points. The third
            // argument is true only when no fixed value is set.
            var detailLevel = _isGroup() ? DetailLevel.Series : DetailLevel.DetailedPoints;

            return new _CartesianOverlayDataSlicer()._slice(overlayGroupView._getCartesianGroupView(), detailLevel, _getOption().value == null);
        }

        public override void _buildOverlayItemViews()
        {
            // The base build runs first, before any item views are added from the group views.
            base._buildOverlayItemViews();

            foreach (var overlayGroupView in _getGroupViews())
            {
                var dataSlices = _getDataSlices(overlayGroupView);

                foreach (var dataSlice in dataSlices)
                {
                    _createOverlayItemView(dataSlice, overlayGroupView);
                }
            }
        }

        /// <summary>
        /// With no `field` list in the option every slice passes. Otherwise the slice's value field
        /// must appear in that list, and a slice with no value field is rejected.
        /// </summary>
        protected virtual bool _valueFieldFilter(_CartesianOverlayDataSlice slice, IValueEncodingDefinition valueDefinition)
        {
            var option = _getOption();

            if (option.field == null)
            {
                return true;
            }
            else
            {
                var field = slice._valueField();

                if (field != null)
                {
                    return option.field.indexOf(field) >= 0;
                }
                else
                {
                    return false;
                }

            }
        }

        /// <summary>
        /// Slices with no series view always pass. For the others, a detail-key policy is chosen
        /// from the plot's configured plugins and plugin collection. That policy decides whether
        /// the option's `detailKey` accepts the series' detail value.
        /// </summary>
        protected virtual bool _sliceDetailKeyFilter(_CartesianOverlayDataSlice slice)
        {
            if (slice._seriesView() != null)
            {
                var plotDefinition = _owner._getPlotDefinition();
                var option = _getOption();
                var policyCollection = _BuildInOverlayDetailKeyPolicyBuilderCollection._buildInOverlayDetailKeys();
                var policy = policyCollection._overlayDetailKey(plotDefinition._plotConfigOption.plugins, plotDefinition._pluginCollection);

                return policy._containsDetailKey(option.detailKey, slice._seriesView()._getCartesianSeriesDataModel()._detailValue());
            }

            return true;
        }

        /// <summary>
        /// Checks run in order: text plots get no reference lines, then the detail-key filter, then
        /// the value-field filter, then slices with no point views are skipped. Only a non-null
        /// item view gets its label, legend text and label layout before being added.
        /// </summary>
        protected void _createOverlayItemView(_CartesianOverlayDataSlice slice, ICartesianOverlayGroupView overlayGroupView)
        {
            if (_owner is ITextCartesianPlotView)
            {
                return;
            }

            if (!_sliceDetailKeyFilter(slice))
            {
                return;
            }

            var valueDefinition = overlayGroupView._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();

            if (!_valueFieldFilter(slice, valueDefinition))
            {
                return;
            }

            if (slice._pointViews().Count > 0)
            {
                var itemView = _createReferenceLineItemView(overlayGroupView, slice);

                if (itemView != null)
                {
                    itemView._label(_label());

                    var legendText = _legendText();
                    if (legendText != null)
                    {
                        itemView._setLegendText(legendText);
                    }

                    // Label layout injectors are applied from the plot's plugins before the item
                    // is stored.
                    _setupLabelInterpolation(itemView);

                    _itemViews().push(itemView);
                }
            }
        }

        /// <summary>
        /// The item view kind follows the axis mode. `Cartesian` gets the XY item. `Radial` and
        /// `Polygonal` get a ray item when `_isHorizatal()` is true and a circle item otherwise.
        /// Any unlisted axis mode is treated as `Polygonal`.
        /// </summary>
        private IReferenceLineCartesianOverlayItemView _createReferenceLineItemView(ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice)
        {
            var plotView = this._getCartesianPlotView();

            switch (plotView._getAxisMode())
            {
                case AxisMode.Cartesian:
                    return new _ReferenceLineXyCartesianOverlayItemView<TOption, TDefinition, _ReferenceLineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice);
                case AxisMode.Radial:
                    if (this._isHorizatal())
                    {
                        return new _RayReferenceLineRadialCartesianOverlayItemView<TOption, TDefinition, _ReferenceLineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice);
                    }
                    else
                    {
                        return new _CircleReferenceLineRadialCartesianOverlayItemView<TOption, TDefinition, _ReferenceLineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice);
                    }
                case AxisMode.Polygonal:
                default:
                    if (this._isHorizatal())
                    {
                        return new _RayReferenceLinePolygonalCartesianOverlayItemView<TOption, TDefinition, _ReferenceLineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice);
                    }
                    else
                    {
                        return new _CircleReferenceLinePolygonalCartesianOverlayItemView<TOption, TDefinition, _ReferenceLineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice);
                    }
            }
        }

        /// <summary>
        /// Result depends on the option axis and `swapAxes`. For `Y` (and any other axis value) it
        /// equals `swapAxes`; for `X` it is the negation. For example, axis `X` with `swapAxes`
        /// false returns true, so a radial plot gets a ray item.
        /// </summary>
        private bool _isHorizatal()
        {
            var option = _getOption() as IReferenceLineOverlayOption;

            switch (option.axis)
            {
                case AxisType.Y:
                default:
                    return _definition._getPlotConfigOption().swapAxes;

                case AxisType.X:
                    return !(_definition._getPlotConfigOption().swapAxes);
            }
        }

        /// <summary>
        /// Returns the label text, or null when no label option is set.
        /// </summary>
        private string _label()
        {
            var option = _getOption() as IReferenceLineOverlayOption;
            if (option.label != null)
            {
                return option.label.text;
            }
            else
            {
                return null;
            }
        }

        private string _legendText()
        {
            return (_getOption() as IReferenceLineOverlayOption).legendText;
        }

        /// <summary>
        /// Items must be initialized before `_updateLabelLayout` pushes their values.
        /// </summary>
        public override void useData()
        {
            _updateReferenceLineContent();
            _updateLabelLayout();
        }

        private void _updateReferenceLineContent()
        {
            foreach (var itemView in _itemViews())
            {
                itemView.initialize();
            }
        }

        private void _setupLabelInterpolation(IReferenceLineCartesianOverlayItemView itemView)
        {
            if (itemView != null)
            {
                _BuildInReferenceLineLabelLayoutInjectorCollection.
                        defaultBuildInReferenceLineLabelLayoutInjectors().
                        injectReferenceLineLabelLayout(itemView, _definition._getPlotConfigOption().plugins, _definition._pluginCollection);
            }
        }

        /// <summary>
        /// A fixed value is converted once and the same number is sent to every item. Otherwise
        /// each item aggregates its own slice.
        /// </summary>
        private void _updateLabelLayout()
        {
            var option = _getOption() as IReferenceLineOverlayOption;

            if (option.value != null)
            {
                // The same converted number is shared by all items.
                var value = _calculateValue(option.value, option.axis);

                foreach (var itemView in _itemViews())
                {
                    var referenceLineViewItem = itemView as IReferenceLineCartesianOverlayItemView;

                    referenceLineViewItem._updateData(value);
                }
            }
            else
            {
                foreach (var itemView in _itemViews())
                {
                    var referenceLineViewItem = itemView as IReferenceLineCartesianOverlayItemView;
                    var slice = referenceLineViewItem._slice();
                    var xyPoints = _extractData(slice);

                    List<double?> groupData;

                    // Only `X` reads x values; any other axis reads y values.
                    if (option.axis == AxisType.X)
                    {
                        groupData = xyPoints.xs;
                    }
                    else
                    {
                        groupData = xyPoints.ys;
                    }

                    // Items whose extracted list is null receive no update. Null entries are
                    // removed before aggregation, so an item with values [3, null, 5] aggregates
                    // [3, 5] under the option's settings.
                    if (groupData != null)
                    {
                        var values = groupData.filter(p => p != null);
                        var value = _ReferenceLineAggregater.aggregate(values, option);

                        referenceLineViewItem._updateData(value);
                    }
                }
            }
        }

        /// <summary>
        /// Derived classes can override how point data is extracted from a slice.
        /// </summary>
        protected virtual IXyPoints _extractData(_CartesianOverlayDataSlice slice)
        {
            return _CartesianPointDataExtractor.extract(slice, true, false);
        }

        private double _calculateValue(Object value, AxisType axis)
        {
            return _calculateValueByGroupValues(value, axis);
        }

        /// <summary>
        /// Maps the configured value onto the plots' dimension values, then converts the result to
        /// a number. Each group's x or y dimension is chosen by `axis`. Time-scale dimensions never
        /// match values directly. If one of their fields is a date field and the input is a string,
        /// the string is parsed as a date and replaces the working value. Other dimensions are
        /// scanned value by value. The first match replaces the working value with that dimension
        /// value's `_value()` and ends the scan of that dimension. Later groups compare against the
        /// replaced value.
        /// </summary>
        private double _calculateValueByGroupValues(Object value, AxisType axis)
        {
            Date timeValue = null;
            var arbitraryValue = value;
            Nullable<double> numericValue = null;

            foreach (var data in _owner._getCartesianPlotDataModel()._getCartesianGroupsData())
            {
                IDimension dimension = null;
                if (axis == AxisType.X)
                {
                    dimension = data._x();
                }
                else if (axis == AxisType.Y)
                {
                    dimension = data._y();
                }

                if (dimension._getDefinition()._getDefaultScaleType() == ScaleType.Time)
                {
                    var definition = dimension._getDefinition();

                    if (definition == null)
                    {
                        continue;
                    }

                    var dataFieldDefinitions = definition._getDataFieldDefinitions() as IEnumerable<IDataFieldDefinition>;

                    foreach (var dataField in dataFieldDefinitions)
                    {
                        if (dataField != null)
                        {
                            if (dataField._getDataField() is IDateDataField)
                            {
                                // Only the first date field triggers parsing; the `break` leaves
                                // the field loop, and `continue` then skips value matching for
                                // this dimension.
                                if (_Utility._anyObjectIsString(value))
                                {
                                    arbitraryValue = _Utility._parseDate(_AnyTypeUtility._toStringOrNull(value));
                                    break;
                                }
                            }
                        }
                    }

                    continue;
                }

                foreach (var gv in dimension._dimensionValues())
                {
                    var rawValue = gv.rawValue;

                    if (rawValue != null)
                    {
                        // For date raw values, the input is turned into a number (a string is
                        // parsed, a number is used as is). It is compared with the date's
                        // `valueOf()`. A date raw value never reaches the general equality check
                        // below, whether it matches or not.
                        if (_DataValueTypeUtility._isDate(rawValue))
                        {
                            numericValue = null;

                            if (_Utility._anyObjectIsString(value))
                            {
                                numericValue = _Utility._parseDate(_AnyTypeUtility._toStringOrNull(value));
                            }
                            else
                            {
                                if (_Utility._anyObjectIsNumber(arbitraryValue))
                                {
                                    numericValue = _Utility._anyObjectToNumber(arbitraryValue);
                                }
                            }

                            // Inputs that are neither strings nor numbers cannot match a date raw
                            // value.
                            if (numericValue == null)
                            {
                                continue;
                            }

                            timeValue = (Date)rawValue;
                            var expected = numericValue;
                            var actual = timeValue.valueOf();

                            if (actual != expected)
                            {
                                continue;
                            }

                            arbitraryValue = gv._value();
                            break;
                        }
                    }

                    // Non-date and null raw values are compared with the working value after it is
                    // converted to a data value type.
                    if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(gv.rawValue, _DataValueTypeUtility._toDataValueTypeOrNull(arbitraryValue)))
                    {
                        arbitraryValue = gv._value();
                        break;
                    }
                }
            }

            // Conversion of the final value: null gives 0 and a number is returned as is. A
            // non-empty string goes through `Functions.ToNumber`, and an empty string gives NaN. A
            // boolean gives 1 or 0, a date gives its `valueOf()`, and anything else gives NaN. For
            // example, an unmatched input `true` yields 1.
            if (arbitraryValue == null)
            {
                return 0;
            }

            if (_Utility._anyObjectIsNumber(arbitraryValue))
            {
                return _Utility._anyObjectToNumber(arbitraryValue);
            }

            if (_Utility._anyObjectIsString(arbitraryValue))
            {
                var str = _Utility._anyObjectToString(arbitraryValue);

                if (!_Utility._isNullOrEmptyString(str))
                {
                    return Functions.ToNumber(str);
                }
                else
                {
                    return double.NaN;
                }
            }
            else if (_Utility._anyObjectIsBoolean(arbitraryValue))
            {
                return _Utility._anyObjectToBoolean(arbitraryValue) ? 1 : 0;
            }
            else if (_Utility._anyObjectIsDate(arbitraryValue))
            {
                return _Utility._anyObjectToDate(arbitraryValue).valueOf();
            }

            return double.NaN;
        }

        /// <summary>
        /// Each item view is mapped to its overlay item model.
        /// </summary>
        public List<IOverlayItemModel> overlayItems => _itemViews().slice().map(item => item._toOverlayItemModel());

        /// <summary>
        /// Item views without a label view are skipped. After each callback, traversal stops if a
        /// non-null context has `_cancel` set.
        /// </summary>
        public void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            foreach (var itemView in _itemViews())
            {
                var labelView = ((itemView as IReferenceLineCartesianOverlayItemView)._labelView() as ILabelView);

                if (labelView != null)
                {
                    callback.Invoke(labelView, context);

                    if (context != null)
                    {
                        if (context._cancel)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The range policy is built around this view so it can read the reference-line items.
        /// </summary>
        public IOverlayRangePolicy buildRangePolicy()
        {
            return new _CartesianReferenceLineOverlayRangePolicy(this);
        }

        /// <summary>
        /// Returns itself for its own reference-line interface name and defers any other name to
        /// the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == _TsStringEx._referenceLineCartesianOverlayView_v1)
            {
                return this;
            }

            return base.queryInterface(name);
        }
    }
}
