/*
 * Builds and feeds the reference lines drawn over a cartesian plot. For each group view it slices
 * the data and filters the slices by detail key and value field. Each slice that passes and has
 * points gets one item view, whose geometry class depends on the plot's axis mode and the line's
 * orientation. useData must run after the item views exist: it initializes them, then gives each
 * one a single number. That number is either an aggregate of its slice's x or y values or the
 * option's fixed value converted to the axis scale. The base-class item-view list is the state
 * shared by styling, data, label traversal, overlay models and the range policy.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using static GrapeCity.DataVisualization.Chart.Symbol;
using static GrapeCity.DataVisualization.TypeScript.Array;
using static GrapeCity.DataVisualization.TypeScript.Date;
using static GrapeCity.DataVisualization.TypeScript.Error;
using static GrapeCity.DataVisualization.TypeScript.ArrayExtension;
using static GrapeCity.DataVisualization.TypeScript.RegExp;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The option and definition constraints let the base class return a typed option, and each
    /// item view is created with this exact closed type as its parent.
    /// </summary>
    public class _ReferenceLineCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseCartesianOverlayView<TOwnerView, TOption, TDefinition>, ICartesianOverlayView, IModelView, IOverlayView, IPlotAdditionView, IQueryInterface, IViewModel, IViewWithHitTest, IWithLabelViewTraversal, IOverlayModel, IEnumerableOverlayModel, IReferenceLineCartesianOverlayView, IOverlayRangeBuilder where TOwnerView: class, ICartesianPlotView where TOption: class, IReferenceLineOverlayOption where TDefinition: class, IOverlayDefinition, IWithOption<TOption>  {
        public _ReferenceLineCartesianOverlayView(TOwnerView ownerView, TDefinition definition):base(ownerView, definition)
        {
        }
        
        /// <summary>
        /// Returns the same object as _getOption(), typed through the interface; the TOption
        /// constraint already guarantees it implements IReferenceLineOverlayOption.
        /// </summary>
        public IReferenceLineOverlayOption _getReferenceLineOverlayOption()
        {
            return _getOption() as IReferenceLineOverlayOption;
        }

        /// <summary>
        /// Direct cast, so it throws InvalidCastException if the definition given to the
        /// constructor does not also implement IReferenceLineDefinition.
        /// </summary>
        public IReferenceLineDefinition _referenceLineOverlayDefinition()
        {
            return (IReferenceLineDefinition)_definition;
        }
        
        /// <summary>
        /// Palette colours are skipped when the option sets an explicit stroke, or when lines are
        /// drawn per group with no legend text; in every other case, including a fixed value, they
        /// apply.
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
        /// Item views set up their own style only when palette colours apply; otherwise nothing
        /// happens here and the option's style stands as given.
        /// </summary>
        public override void _initializeStyle()
        {
            if (_shouldApplyColorFromPalette())
            {
                _itemViews().ForEach(v => v._initializeStyle());
            }
        }
        
        /// <summary>
        /// A fixed value always means one line for the whole plot, so detailLevel is consulted only
        /// when value is null.
        /// </summary>
        protected bool _isGroup()
        {
            var option = _getOption() as IReferenceLineOverlayOption;
            if (option.value != null)
            {
                return false;
            }
            return option.detailLevel == DetailLevel.Group;
        }
        
        /// <summary>
        /// Per-group lines slice by group and everything else by total; the last argument is true
        /// only when no fixed value is set, which is when values must come from the data.
        /// </summary>
        protected virtual List<_CartesianOverlayDataSlice> _getDataSlices(ICartesianOverlayGroupView overlayGroupView)
        {
            var slicerOption = _isGroup() ? DetailLevel.Group : DetailLevel.Total;
            return new _CartesianOverlayDataSlicer()._slice(overlayGroupView._getCartesianGroupView(), slicerOption, _getOption().value == null);
        }
        
        /// <summary>
        /// The base class builds first, then every group view adds zero or more item views, one per
        /// slice that survives the checks in _createOverlayItemView.
        /// </summary>
        public override void _buildOverlayItemViews()
        {
            base._buildOverlayItemViews();
            _getGroupViews().ForEach(groupView =>
            {
                _getDataSlices(groupView).ForEach(slice => _createOverlayItemView(slice, groupView));
            });
        }
        
        /// <summary>
        /// With no field list every slice passes; with a list, a slice passes only if its own value
        /// field is in it, and a slice without a value field is rejected. valueDefinition is not
        /// read.
        /// </summary>
        protected virtual bool _valueFieldFilter(_CartesianOverlayDataSlice slice, IValueEncodingDefinition valueDefinition)
        {
            var option = _getOption();
            if (option.field == null)
            {
                return true;
            }
            var sliceValueField = slice._valueField();
            if (sliceValueField != null)
            {
                return option.field.indexOf(sliceValueField) >= 0;
            }
            return false;
        }
        
        /// <summary>
        /// Slices not tied to a series view always pass; otherwise the plugin-aware detail-key
        /// policy decides whether the series' detail value matches option.detailKey.
        /// </summary>
        protected virtual bool _sliceDetailKeyFilter(_CartesianOverlayDataSlice slice)
        {
            if (slice._seriesView() != null)
            {
                var option = _getOption();
                var plotDefinition = _owner._getPlotDefinition();
                return _BuildInOverlayDetailKeyPolicyBuilderCollection._buildInOverlayDetailKeys()._overlayDetailKey(plotDefinition._plotConfigOption.plugins, plotDefinition._pluginCollection)._containsDetailKey(option.detailKey, slice._seriesView()._getCartesianSeriesDataModel()._detailValue());
            }
            return true;
        }
        
        /// <summary>
        /// Text plots get no reference lines. Checks run as detail key, then value field, then
        /// point count, so a slice with no point views never yields an item view. The label is set
        /// on every item view even when null, while legend text is applied only when present.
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
                var itemView = _createOverlayItemViewInternal(overlayGroupView, slice);
                if (itemView != null)
                {
                    var label = _getLabel();
                    var legendText = _getLegendText();
                    itemView._label(label);
                    if (legendText != null)
                    {
                        itemView._setLegendText(legendText);
                    }
                    _applyLabelLayoutInjector(itemView);
                    // Stored under the general overlay item type; later passes cast back to
                    // IReferenceLineCartesianOverlayItemView.
                    _itemViews().Add((itemView as ICartesianOverlayItemView));
                }
            }
        }
        
        /// <summary>
        /// Cartesian axis mode gives a straight XY line. Radial mode and every other mode split on
        /// orientation: a horizontal line becomes a ray, otherwise a circle, in the radial or
        /// polygonal variant respectively.
        /// </summary>
        private IReferenceLineCartesianOverlayItemView _createOverlayItemViewInternal(ICartesianOverlayGroupView groupView, _CartesianOverlayDataSlice slice)
        {
            var axisMode = _getCartesianPlotView()._getAxisMode();
            if (axisMode == AxisMode.Cartesian)
            {
                return new _ReferenceLineXyCartesianOverlayItemView<TOption, TDefinition, _ReferenceLineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, slice);
            }
            if (axisMode == AxisMode.Radial)
            {
                if (this._isHorizontal())
                {
                    return new _RayReferenceLineRadialCartesianOverlayItemView<TOption, TDefinition, _ReferenceLineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, slice);
                }
                return new _CircleReferenceLineRadialCartesianOverlayItemView<TOption, TDefinition, _ReferenceLineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, slice);
            }
            if (this._isHorizontal())
            {
                return new _RayReferenceLinePolygonalCartesianOverlayItemView<TOption, TDefinition, _ReferenceLineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, slice);
            }
            return new _CircleReferenceLinePolygonalCartesianOverlayItemView<TOption, TDefinition, _ReferenceLineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, slice);
        }
        
        /// <summary>
        /// Orientation follows the line's axis and swapAxes: an X line is horizontal only when axes
        /// are swapped, and any other axis is horizontal only when they are not.
        /// </summary>
        private bool _isHorizontal()
        {
            var axisType = _getOption().axis;
            var swapAxes = _definition._getPlotConfigOption().swapAxes;
            if (axisType == AxisType.X)
            {
                return swapAxes;
            }
            return !swapAxes;
        }
        
        /// <summary>
        /// Null when the option has no label.
        /// </summary>
        private string _getLabel()
        {
            var option = _getOption() as IReferenceLineOverlayOption;
            if (option.label != null)
            {
                return option.label.text;
            }
            return null;
        }
        
        private string _getLegendText()
        {
            return _getOption().legendText;
        }

        /// <summary>
        /// Item views are initialized before any data is pushed into them.
        /// </summary>
        public override void useData()
        {
            _initializeItemViews();
            _setData();
        }

        private void _initializeItemViews()
        {
            _itemViews().ForEach(v => v.initialize());
        }

        private void _applyLabelLayoutInjector(IReferenceLineCartesianOverlayItemView itemView)
        {
            if (itemView != null)
            {
                _BuildInReferenceLineLabelLayoutInjectorCollection.defaultBuildInReferenceLineLabelLayoutInjectors().injectReferenceLineLabelLayout(itemView, _definition._getPlotConfigOption().plugins, _definition._pluginCollection);
            }
        }

        /// <summary>
        /// Without a fixed value each reference-line item view aggregates its own slice. Example:
        /// with axis Y and slice ys [3, null, 5], nulls are dropped to [3, 5] before
        /// _ReferenceLineAggregater.aggregate receives it with the option. Item views of other
        /// types are skipped, and a null axis list leaves that view without an _updateData call.
        /// </summary>
        private void _setData()
        {
            _CartesianOverlayDataSlice slice = null;
            var option = _getOption() as IReferenceLineOverlayOption;
            if (option.value == null)
            {
                _itemViews().ForEach(itemView =>
                {
                    if (!(itemView is IReferenceLineCartesianOverlayItemView referenceLineOverlayItemView))
                    {
                        return;
                    }
                    slice = referenceLineOverlayItemView._slice();
                    var values = _extractData(slice);
                    List<double?> axisValues = null;
                    if (option.axis == AxisType.X)
                    {
                        axisValues = values.xs;
                    }
                    else
                    {
                        axisValues = values.ys;
                    }

                    if (axisValues != null)
                    {
                        axisValues = axisValues.filter(v => v != null);
                        var value = _ReferenceLineAggregater.aggregate(axisValues, option);
                        referenceLineOverlayItemView._updateData(value);
                    }
                });
                return;
            }
            // With a fixed value, the conversion runs once and the same number goes to every item
            // view.
            var normalValue = _convertTo(option.value, option.axis);
            _itemViews().ForEach(itemView =>
            {
                (itemView as IReferenceLineCartesianOverlayItemView)._updateData(normalValue);
            });
        }
        
        /// <summary>
        /// Overridable extraction of the slice's points into x and y lists; the two flags are
        /// passed through unchanged to the extractor.
        /// </summary>
        protected virtual IXyPoints _extractData(_CartesianOverlayDataSlice slice)
        {
            return _CartesianPointDataExtractor.extract(slice, true, false);
        }

        private double _convertTo(object value, AxisType axisType)
        {
            return _convertToNumber(value, axisType);
        }

        /// <summary>
        /// Maps a user value onto the axis's numeric space, group by group. A non-ordinal axis only
        /// turns a string into a parsed date when one of its data fields is a date field. An
        /// ordinal axis searches its dimension values, and on a match the dimension's _value()
        /// replaces the input. The result is then coerced: null gives 0, numbers pass through,
        /// empty strings give 0, other strings go through ToNumber, booleans give 1 or 0, dates
        /// give valueOf, anything else 0.
        /// </summary>
        private double _convertToNumber(object value, AxisType axisType)
        {
            var dataValue = value;
            foreach (var groupData in _owner._getCartesianPlotDataModel()._getCartesianGroupsData())
            {
                IDimension axisValue = null;
                if (axisType == AxisType.X)
                {
                    axisValue = groupData._x();
                }
                else if (axisType == AxisType.Y)
                {
                    axisValue = groupData._y();
                }

                // Non-ordinal axes do no category lookup; the date-field search stops at the first
                // field that parses a string input.
                if (axisValue._getDefinition()._getDefaultScaleType() != ValueScaleType.Ordinal)
                {
                    var axisDefinition = axisValue._getDefinition();
                    if (axisDefinition == null)
                    {
                        continue;
                    }
                    foreach (var dataFieldDefinition in axisDefinition._getDataFieldDefinitions())
                    {
                        if (dataFieldDefinition == null)
                        {
                            continue;
                        }
                        if (dataFieldDefinition._getDataField() is IDateDataField)
                        {
                            if (_Utility._anyObjectIsString(value))
                            {
                                dataValue = (object)_Utility._parseDate(_AnyTypeUtility._toStringOrNull(value));
                                break;
                            }
                        }
                    }
                    continue;
                }
                // First matching dimension value wins and ends the search for this group; later
                // groups search again starting from the possibly replaced value.
                foreach (var dimensionValue in axisValue._dimensionValues())
                {
                    var rawValue = dimensionValue.rawValue;
                    if (rawValue != null)
                    {
                        if (_DataValueTypeUtility._isDate(rawValue))
                        {
                            var dateValue = (Date)rawValue;
                            double? valueTemp = null;
                            if (_Utility._anyObjectIsString(value))
                            {
                                valueTemp = _Utility._parseDate(_AnyTypeUtility._toStringOrNull(value));
                            }
                            else if (_Utility._anyObjectIsNumber(dataValue))
                            {
                                valueTemp = _Utility._anyObjectToNumber(dataValue);
                            }
                            // A date category whose time differs from the input, or an input that
                            // is neither string nor number, moves on to the next dimension value
                            // without reaching the equality check below.
                            if (!valueTemp.HasValue)
                            {
                                continue;
                            }
                            if (dateValue.valueOf() != valueTemp)
                            {
                                continue;
                            }
                            dataValue = dimensionValue._value();
                            break;
                        }
                    }
                    if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(dimensionValue.rawValue, _DataValueTypeUtility._toDataValueTypeOrNull(dataValue)))
                    {
                        dataValue = dimensionValue._value();
                        break;
                    }
                }
            }
            if (dataValue == null)
            {
                return default(double);
            }
            if (_Utility._anyObjectIsNumber(dataValue))
            {
                return _Utility._anyObjectToNumber(dataValue);
            }
            if (_Utility._anyObjectIsString(dataValue))
            {
                var dataValueString = _Utility._anyObjectToString(dataValue);
                if (_Utility._isNullOrEmptyString(dataValueString))
                {
                    return 0;
                }
                return Functions.ToNumber(dataValueString);
            }
            if (_Utility._anyObjectIsBoolean(dataValue))
            {
                return _Utility._anyObjectToBoolean(dataValue) ? 1 : 0;
            }
            if (_Utility._anyObjectIsDate(dataValue))
            {
                return _Utility._anyObjectToDate(dataValue).valueOf();
            }
            return 0;
        }

        /// <summary>
        /// Builds a new list of overlay item models, one per item view, on every read.
        /// </summary>
        public List<IOverlayItemModel> overlayItems
        {
            get
            {
                return _itemViews().slice().map(v => v._toOverlayItemModel())
;
            }
        }
        
        /// <summary>
        /// Visits the label view of each reference-line item view, skipping views without one;
        /// after each callback, a context whose _cancel flag is set stops the walk, and a null
        /// context never stops it.
        /// </summary>
        public void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context) where TContext: class, ITraverseContext
        {
            foreach (var v in _itemViews())
            {
                ILabelView labelView = null;
                if (v is IReferenceLineCartesianOverlayItemView)
                {
                    labelView = ((IReferenceLineCartesianOverlayItemView)v)._labelView();
                }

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
        
        /// <summary>
        /// Each call returns a new range policy bound to this view.
        /// </summary>
        public IOverlayRangePolicy buildRangePolicy()
        {
            return new _CartesianReferenceLineOverlayRangePolicy(this);
        }
        
        /// <summary>
        /// Only the exact string "IReferenceLineCartesianOverlayView" is answered here; every other
        /// name goes to the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IReferenceLineCartesianOverlayView")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
