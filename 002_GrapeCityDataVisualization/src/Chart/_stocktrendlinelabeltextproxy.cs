/*
 * Builds trendline overlays for stock (HLOC) plots and their labels.
 * `_StockTrendlineOverlayDefinition` creates an overlay view only for stock plot views. That view
 * slices the owner's data at high detail and discards slices whose value field is out of scope.
 * For each remaining slice with points, it builds an item view matching the option's trendline
 * type. Each item's label comes from parsing the option's label template and evaluating it against
 * a `_StockTrendlineLabelTextProxy`. The proxy answers the "!" token with the slice's field name
 * and resolves "trends[last].value." identifiers against the overlay view.
 */
using System;
using System.Collections.Generic;
using System.Text.Encodings;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Answers the template engine's token, identifier and format lookups while a trendline label
    /// is evaluated; one instance is made per generated label.
    /// </summary>
    public class _StockTrendlineLabelTextProxy : ITemplateProxy, ITokenProxy, IQueryInterface, IIdentifierProxy, ITextFormatProxy
    {
        private readonly ITrendlineCartesianOverlayView _context;
        private readonly string _valueFieldName;
        private readonly IStringFormatting _stringFormatting;

        public _StockTrendlineLabelTextProxy(ITrendlineCartesianOverlayView context, string valueFieldName, IStringFormatting stringFormatting)
        {
            this._context = context;
            // A null field name is stored as an empty string, so the "!" token still yields a
            // value object.
            this._valueFieldName = valueFieldName == null ? "" : valueFieldName;
            // When no formatting is passed, one is built from the default builders and the overlay
            // definition's plugin collection, which requires `context` to be non-null.
            this._stringFormatting = stringFormatting != null ? stringFormatting : _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._context._getOverlayDefinition()._pluginCollection);
        }

        public string _getDefaultFormat(ISyntaxExpression expression)
        {
            // Every expression gets the number default format; the expression argument does not
            // influence the result.
            return this._stringFormatting.defaultFormat(GrapeCity.DataVisualization.Options.DataType.number, false);
        }

        public string _getDefaultFormatType()
        {
            return null;
        }

        public IStringFormatting _getStringFormatting()
        {
            return this._stringFormatting;
        }

        /// <summary>
        /// Only the "!" token produces a value: the slice's field name wrapped with this proxy's
        /// formatting. Every other token, and null, yields null.
        /// </summary>
        public IValue getTokenValue(string token, string path, double? index)
        {
            if (token == null)
                return null;
            if (token == "!" && this._valueFieldName != null)
                return new _DataValueInfo(this._valueFieldName, this._stringFormatting);
            return null;
        }

        public object getIdentifierValue(string identifier)
        {
            // "_templateValue" exposes the overlay view itself to the template.
            if (identifier == "_templateValue")
                return this._context;
            // 19 is the length of the "trends[last].value." prefix, and the strict comparison
            // requires a path after it. For example, "trends[last].value.x" binds path "x" and
            // reads it from the overlay view.
            if (identifier.Length > 19 && identifier.Substring(0, 19) == "trends[last].value." && this._context != null)
            {
                _AnyValueBinding binding = (new _AnyValueBinding(identifier.Substring(19)));
                return binding._getValue(this._context);
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // The same object serves all three interfaces; any other name yields null, so the
            // engine treats that capability as absent.
            if (name == "templateValue" || name == "iidentifierProxy" || name == "itextFormatProxy")
            {
                return this;
            }
            return null;
        }
    }
    /// <summary>
    /// Defines the style and behavior when displaying trendlines in overlay.
    /// </summary>
    public class _StockTrendlineOverlayDefinition : _TrendlineDefinition
    {
        public _StockTrendlineOverlayDefinition(IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.ITrendlineOverlayOption option) : base(plotDefinition, option)
        {
        }

        /// <summary>
        /// Non-stock plot views get no overlay view, so the trendline is not drawn for them.
        /// </summary>
        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            if (plotView is IStockPlotView)
            {
                return new _TrendlineStockOverlayView<IStockPlotView, GrapeCity.DataVisualization.Options.ITrendlineOverlayOption, _StockTrendlineOverlayDefinition>(plotView as IStockPlotView, this);
            }
            return null;
        }
    }
    public class _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition> : _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition> where TOwnerView : class, IStockPlotView where TOption : class, GrapeCity.DataVisualization.Options.ITrendlineOverlayOption where TDefinition : class, ITrendlineDefinition, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {
        public _TrendlineStockOverlayView(TOwnerView ownerView, TDefinition definition) : base(ownerView, definition)
        {
        }

        /// <summary>
        /// Palette colour is applied only when the style sets no explicit stroke and a label is
        /// configured; either condition alone disables it.
        /// </summary>
        protected override bool _shouldApplyColorFromPalette()
        {
            var option = (GrapeCity.DataVisualization.Options.ITrendlineOverlayOption)_getOption();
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
            // Slices come from the stock slicer at the high detail level, using the group view's
            // Cartesian data.
            return new _StockOverlayDataSlicer()._slice(overlayGroupView._getCartesianGroupView(), GrapeCity.DataVisualization.Options.DetailLevel.high, true /* boolean */);
        }

        protected override void _createOverlayItemView(_CartesianOverlayDataSlice slice, ICartesianOverlayGroupView overlayGroupView)
        {
            // The y value definition is what the field filter consults to learn which HLOC parts
            // exist.
            IValueEncodingDefinition yValueDefinition = overlayGroupView._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
            if (!_valueFieldFilter(slice, yValueDefinition))
            {
                return;
            }
            // Slices without point views produce no item view.
            if (slice._pointViews().Count > 0)
            {
                var option = _getOption();
                var overlayItemView = _createOverlayItemView(overlayGroupView, slice, option);
                if (overlayItemView != null)
                {
                    // The label is attached before the item is added, so every stored item already
                    // carries its generated label.
                    overlayItemView._setLabel(_generateLabel(slice));
                    _itemViews().push(overlayItemView);
                }
            }
        }

        private ITrendlineCartesianOverlayItemView _createOverlayItemView(ICartesianOverlayGroupView groupView, _CartesianOverlayDataSlice dataSlice, GrapeCity.DataVisualization.Options.ITrendlineOverlayOption option)
        {
            // The five regression types ("linear", "polynomial", "exponential", "logarithmic",
            // "power") and "fourier" build functional item views that take the option's forecast
            // setting. The five moving-average and total types build discrete-point item views
            // without forecast. Any other type returns null, and the caller then adds nothing.
            var type = option.type;
            switch (type)
            {
                case "linear":
                    return new _FunctionalTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, dataSlice, this._createLinearTrendline((option as GrapeCity.DataVisualization.Options.ILinearTrendlineOverlayOption)), (option as GrapeCity.DataVisualization.Options.ILinearTrendlineOverlayOption).forecast);
                case "polynomial":
                    return new _FunctionalTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, dataSlice, this._createPolynomialTrendline((option as GrapeCity.DataVisualization.Options.IPolynomialTrendlineOverlayOption)), (option as GrapeCity.DataVisualization.Options.IPolynomialTrendlineOverlayOption).forecast);
                case "exponential":
                    return new _FunctionalTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, dataSlice, this._createExponentialTrendline((option as GrapeCity.DataVisualization.Options.IExponentialTrendlineOverlayOption)), (option as GrapeCity.DataVisualization.Options.IExponentialTrendlineOverlayOption).forecast);
                case "logarithmic":
                    return new _FunctionalTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, dataSlice, this._createLogarithmicTrendline((option as GrapeCity.DataVisualization.Options.ILogarithmicTrendlineOverlayOption)), (option as GrapeCity.DataVisualization.Options.ILogarithmicTrendlineOverlayOption).forecast);
                case "power":
                    return new _FunctionalTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, dataSlice, this._createPowerTrendline((option as GrapeCity.DataVisualization.Options.IPowerTrendlineOverlayOption)), (option as GrapeCity.DataVisualization.Options.IPowerTrendlineOverlayOption).forecast);
                case "fourier":
                    return new _FunctionalTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, dataSlice, this._createFourierTrendline((option as GrapeCity.DataVisualization.Options.IFourierTrendlineOverlayOption)), (option as GrapeCity.DataVisualization.Options.IFourierTrendlineOverlayOption).forecast);
                case "simpleMovingAverage":
                    return new _DiscretePointTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, dataSlice, this._createSimpleMovingAverageTrendline((option as GrapeCity.DataVisualization.Options.ISimpleMovingAverageTrendlineOverlayOption)));
                case "cumulativeMovingAverage":
                    return new _DiscretePointTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, dataSlice, this._createCumulativeMovingAverageTrendline((option as GrapeCity.DataVisualization.Options.ICumulativeMovingAverageTrendlineOverlayOption)));
                case "exponentialMovingAverage":
                    return new _DiscretePointTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, dataSlice, this._createExponentialMovingAverageTrendline((option as GrapeCity.DataVisualization.Options.IExponentialMovingAverageTrendlineOverlayOption)));
                case "weightedMovingAverage":
                    return new _DiscretePointTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, dataSlice, this._createWeightedMovingAverageTrendline((option as GrapeCity.DataVisualization.Options.IWeightedMovingAverageTrendlineOverlayOption)));
                case "movingAnnualTotal":
                    return new _DiscretePointTrendlineStockOverlayItemView<TOption, TDefinition, _TrendlineStockOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, dataSlice, this._createMovingAnnualTotalTrendline((option as GrapeCity.DataVisualization.Options.IMovingAnnualTotalTrendlineOverlayOption)));
            }
            return null;
        }

        private _MovingAnnualTotalTrendline _createMovingAnnualTotalTrendline(GrapeCity.DataVisualization.Options.IMovingAnnualTotalTrendlineOverlayOption option)
        {
            // Only the option's period configures the moving annual total.
            return new _MovingAnnualTotalTrendline(option.period);
        }

        private _CumulativeMovingAverageTrendline _createCumulativeMovingAverageTrendline(GrapeCity.DataVisualization.Options.ICumulativeMovingAverageTrendlineOverlayOption option)
        {
            return new _CumulativeMovingAverageTrendline(option.period);
        }

        private _SimpleMovingAverageTrendline _createSimpleMovingAverageTrendline(GrapeCity.DataVisualization.Options.ISimpleMovingAverageTrendlineOverlayOption option)
        {
            return new _SimpleMovingAverageTrendline(option.period);
        }

        private _WeightedMovingAverageTrendline _createWeightedMovingAverageTrendline(GrapeCity.DataVisualization.Options.IWeightedMovingAverageTrendlineOverlayOption option)
        {
            return new _WeightedMovingAverageTrendline(option.period);
        }

        private _ExponentialMovingAverageTrendline _createExponentialMovingAverageTrendline(GrapeCity.DataVisualization.Options.IExponentialMovingAverageTrendlineOverlayOption option)
        {
            return new _ExponentialMovingAverageTrendline();
        }

        private _PowerTrendline _createPowerTrendline(GrapeCity.DataVisualization.Options.IPowerTrendlineOverlayOption option)
        {
            return new _PowerTrendline();
        }

        private _ExponentialTrendline _createExponentialTrendline(GrapeCity.DataVisualization.Options.IExponentialTrendlineOverlayOption option)
        {
            return new _ExponentialTrendline(option.intercept);
        }

        private _LinearTrendline _createLinearTrendline(GrapeCity.DataVisualization.Options.ILinearTrendlineOverlayOption option)
        {
            return new _LinearTrendline(option.intercept);
        }

        private _FourierTrendline _createFourierTrendline(GrapeCity.DataVisualization.Options.IFourierTrendlineOverlayOption option)
        {
            // The order is converted to double for the Fourier trendline; the second argument is
            // passed as null.
            return new _FourierTrendline((double)option.order, null);
        }

        private _PolynomialTrendline _createPolynomialTrendline(GrapeCity.DataVisualization.Options.IPolynomialTrendlineOverlayOption option)
        {
            // Both the polynomial order and the intercept come straight from the option.
            return new _PolynomialTrendline(option.order, option.intercept);
        }

        private _LogarithmicTrendline _createLogarithmicTrendline(GrapeCity.DataVisualization.Options.ILogarithmicTrendlineOverlayOption option)
        {
            return new _LogarithmicTrendline();
        }

        /// <returns>True to keep, false to discard.</returns>
        protected override bool _valueFieldFilter(_CartesianOverlayDataSlice slice, IValueEncodingDefinition valueDefinition)
        {
            // A slice without a value field is always discarded. When the option names no fields,
            // generated "value_N" fields are kept. Otherwise the field must be one of the HLOC
            // placeholders for parts the value definition actually defines. For example, "<open>"
            // is dropped when no open field is defined. When the option does name fields,
            // membership in that list alone decides.
            var field = slice._valueField();
            var option = (GrapeCity.DataVisualization.Options.ITrendlineOverlayOption)_getOption();
            if (field != null)
            {
                if (option.field == null)
                {
                    if (_isStockField(field))
                    {
                        return true;
                    }
                    var hlocStockValueDefinition = valueDefinition as IHlocStockValueEncodingDefinition;
                    return _getTrendlineFieldScope(hlocStockValueDefinition).indexOf(field) >= 0;
                }
                return option.field.indexOf(field) >= 0;
            }
            return false;
        }

        private Boolean _isStockField(string fieldName)
        {
            // The whole name must be "value_" followed by at least one digit. "value_3" matches,
            // while "value_" and "value_3a" do not.
            if (new RegExp("^value_[0-9]+$", "").test(fieldName))
            {
                return true;
            }
            return false;
        }

        private List<string> _getTrendlineFieldScope(IHlocStockValueEncodingDefinition valueDefinition)
        {
            // Placeholders are added in high, low, open, close order, and only for parts whose
            // field definition is present.
            List<string> fieldScopes = new List<string>();
            if (valueDefinition._highFieldDefinition != null)
            {
                fieldScopes.push("<high>");
            }
            if (valueDefinition._lowFieldDefinition != null)
            {
                fieldScopes.push("<low>");
            }
            if (valueDefinition._openFieldDefinition != null)
            {
                fieldScopes.push("<open>");
            }
            if (valueDefinition._closeFieldDefinition != null)
            {
                fieldScopes.push("<close>");
            }
            return fieldScopes;
        }

        protected override string _generateLabel(_CartesianOverlayDataSlice slice)
        {
            // Without a label template, no label text is produced.
            var label = _getOption().label;
            if (label == null)
            {
                return null;
            }
            var syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var syntaxExpression = syntaxEngine.parse(label);
            // The owner's string formatting is passed through; if it is null, the proxy builds its
            // own fallback formatting.
            var proxy = new _StockTrendlineLabelTextProxy(this, slice._valueField(), this._owner._stringFormatting());
            var parentOptions = _owner._getPlotDefinition()._plotConfigOption.plugins;
            var labelText = syntaxEngine.evaluate(syntaxExpression, proxy, parentOptions, _owner._getPlotDefinition()._pluginCollection);
            // The evaluated text is split into lines and rejoined with no separator. If splitting
            // yields null, the raw, unevaluated template string is returned instead.
            var labels = _toLines(labelText);
            if (labels != null)
            {
                return labels.join("");
            }
            return label;
        }
    }
}
