/*
 * Builds and labels trendline overlay items for stock plots. For each overlay group, the group's
 * points are sliced, each slice is checked against the trendline option's field rules, and a
 * matching slice with points gets an item view whose kind follows the option's type.
 * Fitted-function types also receive a forecast option, while moving-average types do not. Each
 * item's label comes from evaluating the option's label template through
 * _StockTrendlineLabelTextProxy.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _StockTrendlineOverlayView : _CartesianTrendlineOverlayView
    {
        public _StockTrendlineOverlayView(ICartesianPlotView ownerView, ITrendlineDefinition definition) : base(ownerView, definition)
        {
        }
        /// <summary>
        /// The palette colour is applied when the option sets an explicit stroke or has no label; a
        /// labelled trendline without a stroke returns false.
        /// </summary>
        protected override bool _shouldApplyColorFromPalette()
        {
            var option = _definition._getTrendlineOverlayOption();
            if (option.style != null && option.style.stroke != null) { return true; }
            if (option.label == null) { return true; }
            return false;
        }
        /// <summary>
        /// Slicing uses the stock slicer at group detail level. Each resulting slice carries the
        /// value field that is later used for filtering, extraction and labels.
        /// </summary>
        protected override List<_CartesianOverlayDataSlice> _getDataSlices(ICartesianOverlayGroupView overlayGroupView)
        {
            return new _StockOverlayDataSlicer()._slice(overlayGroupView._getCartesianGroupView(), DetailLevel.Group, true);
        }
        protected override void _createOverlayItemView(_CartesianOverlayDataSlice slice, ICartesianOverlayGroupView overlayGroupView)
        {
            // The field filter needs the group's y value definition to find which high, low, open
            // and close fields are defined.
            var valueDefinition = overlayGroupView._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
            if (!_valueFieldFilter(slice, valueDefinition))
            {
                return;
            }
            // Slices with no points are skipped. So are option types the factory does not
            // recognise, because it returns null for them.
            if (slice._pointViews().Count > 0)
            {
                var overlayItemView = _createTrendlineOverlayItemView(this, overlayGroupView, slice, _trendlineOverlayDefinition()._getTrendlineOverlayOption());
                if (overlayItemView != null)
                {
                    // Each item gets its own label because the template's "!" token depends on the
                    // slice's value field.
                    overlayItemView._setLabel(_generateLabel(slice));
                    _itemViews().push(overlayItemView);
                }
            }
        }
        ITrendlineCartesianOverlayItemView _createTrendlineOverlayItemView(_StockTrendlineOverlayView view, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice, ITrendlineOverlayOption option)
        {
            // The type string must exactly match one of eleven lowercase names. The first six
            // build fitted-function items that also receive the option's forecast; the other five
            // build discrete point items.
            var type = option.type;
            if (type == "linear")
            {
                // The option is cast to the interface that matches its type string so the
                // type-specific settings can be read.
                return new _StockFunctionalTrendlineOverlayItemView(view, overlayGroupView, slice, _getLinearFunctionalTrendline(option as ILinearTrendlineOverlayOption), (option as ILinearTrendlineOverlayOption).forecast);
            }
            else if (type == "polynomial")
            {
                return new _StockFunctionalTrendlineOverlayItemView(view, overlayGroupView, slice, _getPolynomialFunctionalTrendline(option as IPolynomialTrendlineOverlayOption), (option as IPolynomialTrendlineOverlayOption).forecast);
            }
            else if (type == "exponential")
            {
                return new _StockFunctionalTrendlineOverlayItemView(view, overlayGroupView, slice, _getExponentialFunctionalTrendline(option as IExponentialTrendlineOverlayOption), (option as IExponentialTrendlineOverlayOption).forecast);
            }
            else if (type == "logarithmic")
            {
                return new _StockFunctionalTrendlineOverlayItemView(view, overlayGroupView, slice, _getLogarithmicFunctionalTrendline(option as ILogarithmicTrendlineOverlayOption), (option as ILogarithmicTrendlineOverlayOption).forecast);
            }
            else if (type == "power")
            {
                return new _StockFunctionalTrendlineOverlayItemView(view, overlayGroupView, slice, _getPowerFunctionalTrendline(option as IPowerTrendlineOverlayOption), (option as IPowerTrendlineOverlayOption).forecast);
            }
            else if (type == "fourier")
            {
                return new _StockFunctionalTrendlineOverlayItemView(view, overlayGroupView, slice, _getFourierFunctionalTrendline(option as IFourierTrendlineOverlayOption), (option as IFourierTrendlineOverlayOption).forecast);
            }
            else if (type == "simple moving average")
            {
                return new _StockDiscretePointTrendlineOverlayItemView(view, overlayGroupView, slice, _getSimpleMovingAverageDiscretePointTrendline(option as ISimpleMovingAverageTrendlineOverlayOption));
            }
            else if (type == "cumulative moving average")
            {
                return new _StockDiscretePointTrendlineOverlayItemView(view, overlayGroupView, slice, _getCumulativeMovingAverageDiscretePointTrendline(option as ICumulativeMovingAverageTrendlineOverlayOption));
            }
            else if (type == "exponential moving average")
            {
                return new _StockDiscretePointTrendlineOverlayItemView(view, overlayGroupView, slice, _getExponentialMovingAverageDiscretePointTrendline(option as IExponentialMovingAverageTrendlineOverlayOption));
            }
            else if (type == "weighted moving average")
            {
                return new _StockDiscretePointTrendlineOverlayItemView(view, overlayGroupView, slice, _getWeightedMovingAverageDiscretePointTrendline(option as IWeightedMovingAverageTrendlineOverlayOption));
            }
            else if (type == "moving annual total")
            {
                return new _StockDiscretePointTrendlineOverlayItemView(view, overlayGroupView, slice, _getMovingAnnualTotalDiscretePointTrendline(option as IMovingAnnualTotalTrendlineOverlayOption));
            }
            // An unrecognised type gives null, and the caller adds no item.
            return null;
        }
        /// <summary>
        /// Moving annual total and the cumulative, simple and weighted moving averages are all
        /// built from the option's period alone.
        /// </summary>
        _MovingAnnualTotalTrendline _getMovingAnnualTotalDiscretePointTrendline(IMovingAnnualTotalTrendlineOverlayOption option)
        {
            return new _MovingAnnualTotalTrendline(option.period);
        }
        _CumulativeMovingAverageTrendline _getCumulativeMovingAverageDiscretePointTrendline(ICumulativeMovingAverageTrendlineOverlayOption option)
        {
            return new _CumulativeMovingAverageTrendline(option.period);
        }
        _SimpleMovingAverageTrendline _getSimpleMovingAverageDiscretePointTrendline(ISimpleMovingAverageTrendlineOverlayOption option)
        {
            return new _SimpleMovingAverageTrendline(option.period);
        }
        _WeightedMovingAverageTrendline _getWeightedMovingAverageDiscretePointTrendline(IWeightedMovingAverageTrendlineOverlayOption option)
        {
            return new _WeightedMovingAverageTrendline(option.period);
        }
        /// <summary>
        /// The exponential moving average, power and logarithmic trendlines are built without any
        /// option values.
        /// </summary>
        _ExponentialMovingAverageTrendline _getExponentialMovingAverageDiscretePointTrendline(IExponentialMovingAverageTrendlineOverlayOption option)
        {
            return new _ExponentialMovingAverageTrendline();
        }
        _PowerTrendline _getPowerFunctionalTrendline(IPowerTrendlineOverlayOption option)
        {
            return new _PowerTrendline();
        }
        /// <summary>
        /// Exponential and linear fits take only the option's intercept.
        /// </summary>
        _ExponentialTrendline _getExponentialFunctionalTrendline(IExponentialTrendlineOverlayOption option)
        {
            return new _ExponentialTrendline(option.intercept);
        }
        _LinearTrendline _getLinearFunctionalTrendline(ILinearTrendlineOverlayOption option)
        {
            return new _LinearTrendline(option.intercept);
        }
        /// <summary>
        /// Fourier takes the option's order, and its second argument is passed as null.
        /// </summary>
        _FourierTrendline _getFourierFunctionalTrendline(IFourierTrendlineOverlayOption option)
        {
            return new _FourierTrendline(option.order, null);
        }
        /// <summary>
        /// Polynomial fits take both the order and the intercept.
        /// </summary>
        _PolynomialTrendline _getPolynomialFunctionalTrendline(IPolynomialTrendlineOverlayOption option)
        {
            return new _PolynomialTrendline(option.order, option.intercept);
        }
        _LogarithmicTrendline _getLogarithmicFunctionalTrendline(ILogarithmicTrendlineOverlayOption option)
        {
            return new _LogarithmicTrendline();
        }
        /// <summary>
        /// A slice with no value field never passes. Otherwise it passes when the option's field
        /// contains its value field, or, when no field is set, when the default rule below accepts
        /// it.
        /// </summary>
        protected override bool _valueFieldFilter(_CartesianOverlayDataSlice slice, IValueEncodingDefinition valueDefinition)
        {
            var valueField = slice._valueField();
            var trendlineOption = _definition._getTrendlineOverlayOption();
            if (valueField != null)
            {
                if (trendlineOption.field == null)
                {
                    // When no field is set, value field names containing date, year, week, month
                    // or day are accepted outright, because _isDateTimeField returns false for
                    // them. Any other name must be one of the extract names for the HLOC fields
                    // that the definition provides.
                    if (!_isDateTimeField(valueField))
                    {
                        return true;
                    }
                    // This path relies on the group's value definition being an HLOC stock
                    // definition, because its field definitions are read directly.
                    var hlocValueDefinition = valueDefinition as IHlocStockValueEncodingDefinition;
                    return _getHlocFields(hlocValueDefinition).indexOf(valueField) >= 0;
                }
                // An explicit field option replaces the default rule completely.
                return trendlineOption.field.indexOf(valueField) >= 0;
            }
            return false;
        }
        bool _isDateTimeField(string valueField)
        {
            // The pattern is matched with no flags, so the test is case-sensitive and also matches
            // inside longer names; for example, "closeDate" contains "date" and makes this return
            // false.
            if (!new RegExp("" + "(date|year|week|month|day)", "").test(valueField))
            {
                return true;
            }
            return false;
        }
        List<string> _getHlocFields(IHlocStockValueEncodingDefinition definition)
        {
            // Only fields that have a definition contribute; for example, a definition with high
            // and low but no open or close yields just the two high/low extract names.
            var fields = new List<string>();
            if (definition._highFieldDefinition != null)
            {
                fields.push(_TrendlineOverlayConstants._extractDataName_HighLow);
            }
            if (definition._lowFieldDefinition != null)
            {
                fields.push(_TrendlineOverlayConstants._extractDataName_LowHigh);
            }
            if (definition._openFieldDefinition != null)
            {
                fields.push(_TrendlineOverlayConstants._extractDataName_OpenClose);
            }
            if (definition._closeFieldDefinition != null)
            {
                fields.push(_TrendlineOverlayConstants._extractDataName_CloseOpen);
            }
            return fields;
        }
        protected override string _generateLabel(_CartesianOverlayDataSlice slice)
        {
            // A missing label template means the item has no label.
            var labelText = _definition._getTrendlineOverlayOption().label;
            if (labelText == null)
            {
                return null;
            }
            var engine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var expression = engine.parse(labelText);
            // The proxy answers the template's tokens and identifiers for this slice, using the
            // owner's string formatting.
            var proxy = new _StockTrendlineLabelTextProxy(this, slice._valueField(), _owner._stringFormatting());
            var plugins = _owner._getDefinition()._plotConfigOption.plugins;
            var text = engine.evaluate(expression, proxy, plugins, _owner._getDefinition()._pluginCollection);
            // When _toLines returns lines, they are joined with no separator into one string. A
            // null result falls back to the raw template text instead of the evaluated text.
            var lines = _toLines(text);
            if (lines != null)
            {
                return lines.join("");
            }
            return labelText;
        }
    }
}
