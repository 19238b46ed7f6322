/*
 * Adds trendlines to stock plots. Each overlay group's data is cut into value-field slices by the
 * stock slicer. A slice is kept only if its value field passes the field filter and it has point
 * views. A kept slice gets one item view, chosen by the option's trendline type: functional fits
 * get a view carrying the forecast option, and moving-average kinds get a discrete-point view.
 * Each added view gets a label rendered from the option's label template against that slice.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;


using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{


    /// <summary>
    /// The owner view must be a stock plot view. The definition supplies the trendline option that
    /// every method reads through _getOption.
    /// </summary>
    public class _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>
        : _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>
        where TOwnerView : class, IStockPlotView
        where TOption : class, ITrendlineOverlayOption
        where TDefinition : class, ITrendlineDefinition, IWithOption<TOption>
    {

        public _TrendlineStockOverlayView(TOwnerView ownerView, TDefinition definition) : base(ownerView, definition)
        {
        }

        protected override bool _shouldApplyColorFromPalette()
        {
            // Palette color is used only when no explicit stroke is set and a label is present.
            // Either a stroke or a missing label turns it off.
            var option = this._getOption() as ITrendlineOverlayOption;
            if (option.style != null && option.style.stroke != null)
            {
                return false;
            }

            if (option.label == null)
            {
                return false;
            }

            return true;
        }

        protected override List<_CartesianOverlayDataSlice> _getDataSlices(ICartesianOverlayGroupView overlayGroupView)
        {
            // The stock slicer works on the group's cartesian view at group detail level, giving
            // one slice per value field to be tested below.
            return (new _StockOverlayDataSlicer()).
                _slice(overlayGroupView._getCartesianGroupView(), DetailLevel.Group, true);
        }

        protected override void _createOverlayItemView(
            _CartesianOverlayDataSlice slice,
            ICartesianOverlayGroupView overlayGroupView
        )
        {

            // The group's y encoding definition is fetched here because the filter needs it to
            // list the configured high/low/open/close fields.
            var valueDefinition = overlayGroupView._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();

            // Slices whose value field is not selected are dropped before any item view is built.
            if (!this._valueFieldFilter(slice, valueDefinition))
            {
                return;
            }

            // Slices with no point views get no trendline. A null item view, from an unrecognised
            // type, is skipped as well, so it gets no label and is not added.
            if (slice._pointViews().Count > 0)
            {
                var itemView = this._createItemView(overlayGroupView, slice, this._getOption() as ITrendlineOverlayOption);
                if (itemView != null)
                {
                    // The label is rendered per slice, so each value field's trendline can show
                    // its own text.
                    itemView._setLabel(this._generateLabel(slice));
                    this._itemViews().Add(itemView);
                }
            }
        }

        private ITrendlineCartesianOverlayItemView _createItemView(
            ICartesianOverlayGroupView overlayGroupView,
            _CartesianOverlayDataSlice slice,
            ITrendlineOverlayOption trendline
        )
        {
            // The type string picks both the fitting class and the item view kind. Fits built from
            // a formula get the forecast option; point-by-point averages and totals get none. An
            // unlisted type returns null.
            switch (trendline.type)
            {
                case "linear":
                    // Each case casts the option to the interface for its type so it can read
                    // type-specific settings such as intercept, order or period.
                    return new _FunctionalTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, this._createLinearTrendline(trendline as ILinearTrendlineOverlayOption), (trendline as ILinearTrendlineOverlayOption).forecast);
                case "polynomial":
                    return new _FunctionalTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, this._createPolynomialTrendline(trendline as IPolynomialTrendlineOverlayOption), (trendline as IPolynomialTrendlineOverlayOption).forecast);
                case "exponential":
                    return new _FunctionalTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, this._createExponentialTrendline(trendline as IExponentialTrendlineOverlayOption), (trendline as IExponentialTrendlineOverlayOption).forecast);
                case "logarithmic":
                    return new _FunctionalTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, this._createLogarithmicTrendline(trendline as ILogarithmicTrendlineOverlayOption), (trendline as ILogarithmicTrendlineOverlayOption).forecast);
                case "power":
                    return new _FunctionalTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, this._createPowerTrendline(trendline as IPowerTrendlineOverlayOption), (trendline as IPowerTrendlineOverlayOption).forecast);
                case "fourier":
                    return new _FunctionalTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, this._createFourierTrendline(trendline as IFourierTrendlineOverlayOption), (trendline as IFourierTrendlineOverlayOption).forecast);
                case "simpleMovingAverage":
                    // Moving averages and the annual total use the discrete-point item view, which
                    // is built without a forecast.
                    return new _DiscretePointTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, this._createSimpleMovingAverageTrendline(trendline as ISimpleMovingAverageTrendlineOverlayOption));
                case "cumulativeMovingAverage":
                    return new _DiscretePointTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, this._createCumulativeMovingAverageTrendline(trendline as ICumulativeMovingAverageTrendlineOverlayOption));
                case "exponentialMovingAverage":
                    return new _DiscretePointTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, this._createExponentialMovingAverageTrendline(trendline as IExponentialMovingAverageTrendlineOverlayOption));
                case "weightedMovingAverage":
                    return new _DiscretePointTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, this._createWeightedMovingAverageTrendline(trendline as IWeightedMovingAverageTrendlineOverlayOption));
                case "movingAnnualTotal":
                    return new _DiscretePointTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, this._createMovingAnnualTotalTrendline(trendline as IMovingAnnualTotalTrendlineOverlayOption));
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only the period is taken from the option.
        /// </summary>
        private _MovingAnnualTotalTrendline _createMovingAnnualTotalTrendline(IMovingAnnualTotalTrendlineOverlayOption movingAnnualTotal)
        {
            return new _MovingAnnualTotalTrendline(movingAnnualTotal.period);
        }

        private _CumulativeMovingAverageTrendline _createCumulativeMovingAverageTrendline(ICumulativeMovingAverageTrendlineOverlayOption cumulativeMovingAverage)
        {
            return new _CumulativeMovingAverageTrendline(cumulativeMovingAverage.period);
        }

        private _SimpleMovingAverageTrendline _createSimpleMovingAverageTrendline(ISimpleMovingAverageTrendlineOverlayOption simpleMovingAverage)
        {
            return new _SimpleMovingAverageTrendline(simpleMovingAverage.period);
        }

        private _WeightedMovingAverageTrendline _createWeightedMovingAverageTrendline(IWeightedMovingAverageTrendlineOverlayOption weightedMovingAverage)
        {
            return new _WeightedMovingAverageTrendline(weightedMovingAverage.period);
        }

        private _ExponentialMovingAverageTrendline _createExponentialMovingAverageTrendline(IExponentialMovingAverageTrendlineOverlayOption weightedMovingAverage)
        {
            // The option argument is not read, so the trendline is built with its defaults.
            return new _ExponentialMovingAverageTrendline();
        }

        private _PowerTrendline _createPowerTrendline(IPowerTrendlineOverlayOption power)
        {
            // No option values are passed, so the power fit is built with its defaults.
            return new _PowerTrendline();
        }

        private _ExponentialTrendline _createExponentialTrendline(IExponentialTrendlineOverlayOption exponential)
        {
            // Only the intercept setting is forwarded.
            return new _ExponentialTrendline(exponential.intercept);
        }

        private _LinearTrendline _createLinearTrendline(ILinearTrendlineOverlayOption linear)
        {
            return new _LinearTrendline(linear.intercept);
        }

        private _FourierTrendline _createFourierTrendline(IFourierTrendlineOverlayOption fourier)
        {
            // The order is converted to double, and the second argument is always null here.
            return new _FourierTrendline((double)fourier.order, null);
        }

        private _PolynomialTrendline _createPolynomialTrendline(IPolynomialTrendlineOverlayOption polynomial)
        {
            // Both the order and the intercept are forwarded.
            return new _PolynomialTrendline(polynomial.order, polynomial.intercept);
        }

        private _LogarithmicTrendline _createLogarithmicTrendline(ILogarithmicTrendlineOverlayOption logarithmic)
        {
            // No option values are passed, so the logarithmic fit is built with its defaults.
            return new _LogarithmicTrendline();
        }

        /// <summary>
        /// With no field list in the option, a slice passes if its field name ends in value, high,
        /// low, open or close. Failing that, it passes if it is one of the HLOC fields the encoding
        /// defines. With a field list, only listed fields pass. A slice with no value field never
        /// passes.
        /// </summary>
        protected override bool _valueFieldFilter(_CartesianOverlayDataSlice slice, IValueEncodingDefinition valueDefinition)
        {
            var currentValueField = slice._valueField();
            var trendlineOption = this._getOption() as ITrendlineOverlayOption;

            if (currentValueField != null)
            {
                if (trendlineOption.field == null)
                {
                    if (this._isHLOCValueField(currentValueField))
                    {
                        return true;
                    }
                    else
                    {
                        var hlocValueDefinition = valueDefinition as IHlocStockValueEncodingDefinition;
                        return this._getHLOCValueField(hlocValueDefinition).IndexOf(currentValueField) >= 0;
                    }
                }

                // An explicit list is matched exactly. For example, field ["multiDimValues.high"]
                // keeps the high slice and drops "multiDimValues.low".
                return trendlineOption.field.IndexOf(currentValueField) >= 0;
            }

            return false;
        }

        private bool _isHLOCValueField(string valueField)
        {
            // The pattern checks only the end of the name. For example, "multiDimValues.close"
            // matches through close$ and "multiDimValues.value" matches through value$.
            if (new RegExp("(value$)|(low$)|(high$)|(open$)|(close$)", "").test(valueField))
            {
                return true;
            }

            return false;
        }

        private List<string> _getHLOCValueField(IHlocStockValueEncodingDefinition hlocValueDefinition)
        {
            // Names are added in high, low, open, close order, and only for fields the encoding
            // defines. An encoding with only high and close defined gives two names.
            var hlocValueField = new List<string>();
            if (hlocValueDefinition._highFieldDefinition != null)
                hlocValueField.Add("multiDimValues.high");
            if (hlocValueDefinition._lowFieldDefinition != null)
                hlocValueField.Add("multiDimValues.low");
            if (hlocValueDefinition._openFieldDefinition != null)
                hlocValueField.Add("multiDimValues.open");
            if (hlocValueDefinition._closeFieldDefinition != null)
                hlocValueField.Add("multiDimValues.close");
            return hlocValueField;
        }

        protected override string _generateLabel(_CartesianOverlayDataSlice slice)
        {
            // With no label template, the trendline gets no label at all.
            var labelText = this._getOption().label;
            if (labelText == null)
                return null;

            var syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var syntaxExpr = syntaxEngine.parse(labelText);
            // The proxy gives template expressions access to this overlay, the slice's value field
            // and the owner's string formatting.
            var textProxy = new _StockTrendlineLabelTextProxy(this, slice._valueField(), this._owner._stringFormatting());
            // Evaluation also receives the plot's plugin settings and plugin collection from the
            // owner's plot definition.
            var rawText = syntaxEngine.evaluate(syntaxExpr, textProxy, this._owner._getPlotDefinition()._plotConfigOption.plugins, this._owner._getPlotDefinition()._pluginCollection);

            var lines = this._toLines(rawText);
            if (lines != null)
            {
                // The evaluated text, split by _toLines, is rejoined with newline separators.
                return string.Join("\n", lines);
            }

            // If _toLines yields null, the unevaluated template text is returned as the label.
            return labelText;
        }
    }
}
