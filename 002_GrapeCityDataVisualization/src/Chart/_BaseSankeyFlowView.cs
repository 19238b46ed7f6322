/*
 * Represents one flow (link) of a Sankey plot as a chart element that carries a weight, a color,
 * data-label and tooltip options, and resolves tooltip template tokens. The constructor takes the
 * weight from the flow data and derives a display weight from the plot's null and NaN settings. It
 * also builds the tooltip and data-label options and a string-formatting helper. Tooltip text is
 * produced by a template proxy that calls back into this object, through getTokenValue,
 * _getDefaultFormat and _getStringFormatting, to resolve and format tokens such as
 * {category.from.name} or {Y.value}. Subclasses supply the owning plot view, the source and target
 * node views and the flow's index.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseSankeyFlowView<TDefinition, TOwnerView, TData>:
        _BasePointView<TDefinition, TOwnerView, TData, IPointStyleBuilder>,
        ISankeyFlowView
        where TData : class, ISankeyFlowData
        where TDefinition : class, ISankeyPlotDefinition
        where TOwnerView : class, ISankeyPlotView, IWithDefinition<TDefinition>
    {
        /// <summary>
        /// Built once in the constructor and returned unchanged by _getTextOption.
        /// </summary>
        private readonly IDataLabelOption _dataLabel;
        private readonly IPlotConfigTooltipOption _tooltipOption;
        private readonly IStringFormatting _stringFormatting;
        private double _showWeight;
        /// <summary>
        /// Backing store of _weight, which the value property also exposes; it keeps the raw
        /// weight, which may be null or NaN.
        /// </summary>
        private double? _value;
        private IColor _colorValue;

        public abstract ISankeyPlotView _getSankeyPlotView();

        public abstract ISankeyNodeView _getSourceNodeView();

        public abstract ISankeyNodeView _getTargetNodeView();

        public abstract int _getIndex();

        /// <summary>
        /// The abstract _getSankeyPlotView is called here, before a subclass constructor body runs,
        /// so overrides must work without relying on the subclass's own constructor initialization.
        /// </summary>
        public _BaseSankeyFlowView(TOwnerView plotView, TData data) : base(plotView, data)
        {

            // _weight is set first so the raw weight stays available, while _showWeight below
            // holds the adjusted number.
            this._weight = data._weight;

            this._showWeight = this.__getShowWeight(data._weight, _getSankeyPlotView()._getSankeyPlotDefinition());

            this._color = null;

            this._dataLabel = this.__getDataLabelOption(this._getDefinition());

            this._tooltipOption = this.__getTooltipOption(this._getDefinition());

            // The formatter is built from the plot definition's plugin collection, so formats
            // supplied by plugins apply to the values placed in tooltips.
            this._stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _getPlotView()._getPlotDefinition()._pluginCollection);
        }

        protected override IPointStyleBuilder _createStyleBuilder()
        {
            return new _SankeyFlowPointStyleBuilder<_BaseSankeyFlowView<TDefinition, TOwnerView, TData>>();
        }

        public override ElementType type => ElementType.SankeyFlow;

        public override IViewModel parent => _getPlotView();

        public double? value => this._weight;
        public double? _weight
        { 
            get
            {
                return this._value;
            }
            private set
            {
                this._value = value;
            }
        }

        public ISankeyFlowModel _toSankeyFlowModel()
        {
            return this;
        }

        public IColor _color
        {
            get
            {
                return this._colorValue;
            }
            set
            {
                this._colorValue = value;
            }
        }

        public double _getShowWeight()
        {
            return this._showWeight;
        }

        public override IPlotView _getPlotView()
        {
            return (IPlotView)this._owner;
        }

        public override IDataLabelOption _getTextOption()
        {
            return this._dataLabel;
        }

        public override IPlotConfigTooltipOption _getTooltipOption()
        {
            return this._tooltipOption;
        }

        /// <summary>
        /// Matching is by exact string; any other name falls through to the base lookup.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "ISankeyFlowModel" || name == "ISankeyFlowView")
                return this;
            return base.queryInterface(name);
        }

        protected override _DataPointStyleOptionModel _createStyleModel()
        {
            // A missing flow section gives a style model built from a null style.
            var flowOption = _getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;
            return new _DataPointStyleOptionModel(flowOption != null ? flowOption.style : null);
        }

        private IPlotConfigTooltipOption __getTooltipOption(TDefinition definition)
        {
            IPlotConfigTooltipOption tooltipOption;
            // The flow tooltip option from the definition is passed through _cloneOf when present;
            // otherwise a new empty option is created.
            var originalTooltipOption = definition._getFlowTooltipOption();
            if (originalTooltipOption != null)
            {
                tooltipOption = _PlotConfigTooltipOptionCloneMarker._plotConfigTooltipOptionCloneMarker._cloneOf(originalTooltipOption);
            }
            else
            {
                tooltipOption = new _PlotConfigTooltipOption(default, default);
            }

            // Style and text style are filled with empty defaults so later code can read them
            // without null checks.
            if (tooltipOption.style == null)
            {
                tooltipOption.style = new _StyleOption(default, default);
            }
            if (tooltipOption.textStyle == null)
            {
                tooltipOption.textStyle = new _TextStyleOption(default, default);
            }

            return tooltipOption;
        }

        private IDataLabelOption __getDataLabelOption(TDefinition definition)
        {
            // The definition argument is not read; every flow gets a fresh option with empty
            // style, format and text style.
            var dataLabelOption = new _PlotConfigTextOption(default, default)
            {
                style = new _StyleOption(default, default),
                format = new _FormatOption(default, default),
                textStyle = new _TextStyleOption(default, default),
            };

            return dataLabelOption;
        }

        /// <summary>
        /// Returns the configured tooltip template only when both the option and its template are
        /// set, otherwise null.
        /// </summary>
        protected override string _getCustomTooltipTemplate()
        {
            var tooltipOption = _getTooltipOption();
            if (tooltipOption != null && tooltipOption.template != null)
            {
                return tooltipOption.template;
            }
            return null;
        }

        protected override ITemplateProxy _getTooltipTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            // This flow serves both as the token source and as the context passed to the proxy, so
            // token lookups end in getTokenValue and getIdentifierValue.
            return new _TemplateProxyAgent(new _PointViewTokenProxy(this, contentEncodingDefinitions, this._stringFormatting, this), this, this);
        }

        /// <summary>
        /// The result lists the content-encoding templates first and ends with a source-to-target
        /// line showing the value, with entries joined by HTML line breaks.
        /// </summary>
        protected override string _getDefaultTooltipTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            var tooltip = new List<string>();

            var tooltips = _getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions, null, true);

            tooltip = tooltip.concat(tooltips);

            tooltip.push("{category.from.label}->{category.to.label}: {value}");

            return tooltip.join("<br/>");
        }

        /// <summary>
        /// A null weight always becomes 0, whatever the null setting. A NaN weight becomes 0 only
        /// when showNaNs is Zeros; with other settings it comes back as NaN. For example, a weight
        /// of 5 returns 5.
        /// </summary>
        private double __getShowWeight(double? weight, IPlotDefinition plotDefinition)
        {
            var showNulls = plotDefinition._plotConfigOption.showNulls;

            var showNaNs = plotDefinition._plotConfigOption.showNaNs;
            if ((weight == null && showNulls == ShowNulls.Zeros) || (Functions.isNaN(weight) && showNaNs == ShowNulls.Zeros))
                return 0.0;

            return weight ?? 0.0;
        }

        /// <summary>
        /// Only token expressions are handled; any other expression kind yields null.
        /// </summary>
        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {
            if (syntaxExpression is ITokenSyntaxExpression tokenSyntaxExpression) {

                var token = tokenSyntaxExpression.token;
                var path = tokenSyntaxExpression.path;

                // The category and value encodings are checked first for the specific token and
                // path pairs below; if none of them returns, the tooltip encodings are searched.
                var genericEncodings = _getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition();

                if (token == "category")
                {
                    if (path == "to")
                    {
                        return genericEncodings._getCategoryEncodingDefinition()._fromFieldDefinition._format;
                    }
                }
                else if (token == "Y")
                {
                    if (path == "to")
                    {
                        return genericEncodings._getCategoryEncodingDefinition()._toFieldDefinition._format;
                    }
                }
                else if (token == "value")
                {
                    if (path == "value")
                    {
                        return genericEncodings._getValueEncodingDefinition()._fieldDefinition._format;
                    }
                }

                // The first tooltip encoding whose field encoding name equals the token gives the
                // format; with no match the method returns null.
                foreach (var contentEncoding in genericEncodings._tooltipEncodingDefinitions)
                {
                    var encoding = contentEncoding._getFieldDefinition();
                    if (token == encoding._getDataField()._getEncodingName())
                    {
                        return encoding._format;
                    }
                }
            }

            return null;
        }

        public string _getDefaultFormatType()
        {
            return null;
        }

        public IStringFormatting _getStringFormatting() => _stringFormatting;

        /// <summary>
        /// Only the first path segment is read, and shift removes it from the list passed in.
        /// "name" gives the from-field label and "value" gives the flow's source; anything else, or
        /// a null value, gives null.
        /// </summary>
        private IValue __getCategoryFromExpressionValue(List<string> path)
        {
            var restProperties = path.shift();

            var categoryFromEncodingDefinition = _getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getCategoryEncodingDefinition()._fromFieldDefinition;

            if (restProperties == "name")
            {
                var name = categoryFromEncodingDefinition._label;
                if (name != null)
                {
                    return new _DataValueInfo(name, _stringFormatting);
                }
            }
            else if (restProperties == "value")
            {
                var value = _data._source;
                if (value != null)
                {
                    return new _DataValueInfo(value, _stringFormatting);
                }
            }

            return null;
        }

        /// <summary>
        /// Same as the source lookup but reads the to-field label and the flow's target.
        /// </summary>
        private IValue __getCategoryToExpressionValue(List<string> path)
        {
            var restProperties = path.shift();

            var categoryToEncodingDefinition = _getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getCategoryEncodingDefinition()._toFieldDefinition;

            if (restProperties == "name")
            {
                var name = categoryToEncodingDefinition._label;
                if (name != null)
                {
                    return new _DataValueInfo(name, _stringFormatting);
                }
            }
            else if (restProperties == "value")
            {
                var value = _data._target;
                if (value != null)
                {
                    return new _DataValueInfo(value, _stringFormatting);
                }
            }

            return null;
        }

        /// <summary>
        /// The first path segment chooses the value field's label, the flow's value, or the value
        /// encoding's aggregate as text. For example, {Y.aggregation} with no aggregate set returns
        /// null.
        /// </summary>
        private IValue __getYExpressionValue(List<string> path)
        {
            var restProperties = path.shift();

            var valueEncodingDefinition = _getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getValueEncodingDefinition();

            if (restProperties == "name")
            {
                var name = valueEncodingDefinition._getLabel();
                if (name != null)
                {
                    return new _DataValueInfo(name, _stringFormatting);
                }
            }
            else if (restProperties == "value")
            {
                var value = _data._value;
                if (value != null)
                {
                    return new _DataValueInfo(value, _stringFormatting);
                }
            }
            else if (restProperties == "aggregation")
            {
                var aggregate = valueEncodingDefinition._aggregate;
                if (aggregate != null)
                {
                    // The enum may have no text form, in which case the token resolves to null.
                    var aggregateString = _EnumUtility._toStringFromAggregate(aggregate.Value);
                    if (aggregateString != null)
                    {
                        return new _DataValueInfo(aggregateString, _stringFormatting);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves the combined {category.*} token. For "name" it joins the from and to labels
        /// with " ~ ", and for "value" it pairs source and target in one value object.
        /// </summary>
        private IValue __getSourceTargetExpressionValue(List<string> path)
        {
            var restProperties = path.shift();

            var categoryEncodingDefinition = _getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getCategoryEncodingDefinition();

            var categoryFromEncodingDefinition = categoryEncodingDefinition._fromFieldDefinition;
            var categoryToEncodingDefinition = categoryEncodingDefinition._toFieldDefinition;

            if (restProperties == "name")
            {
                var name = categoryFromEncodingDefinition._label + " ~ " + categoryToEncodingDefinition._label;
                if (name != null)
                {
                    return new _DataValueInfo(name, _stringFormatting);
                }
            }
            else if (restProperties == "value")
            {
                var sourceValue = _data._source;
                var targetValue = _data._target;

                // Both ends are required; if either is null the token yields null.
                if (sourceValue != null && targetValue != null)
                {
                    return new _SourceTargetValueInfo(sourceValue, targetValue, _stringFormatting);
                }
            }

            return null;
        }

        /// <summary>
        /// The token chooses the resolver and the path is split on dots for it. For example, token
        /// "Y" with path "aggregation" becomes ["aggregation"], and a null token returns null
        /// before the path is touched.
        /// </summary>
        public IValue getTokenValue(string token, string path, double? index)
        {
            if (token == null)
            {
                return null;
            }

            // Only the first segment is used by each resolver; any further segments are ignored.
            var restProperties = path.split(".");

            // {category.from.name}
            // {category.from.value}
            if (token == "category.from")
            {
                return this.__getCategoryFromExpressionValue(restProperties);
            }

            // {category.to.name}
            // {category.to.value}
            if (token == "category.to")
            {
                return this.__getCategoryToExpressionValue(restProperties);
            }

            // {Y.name}
            // {Y.value}
            // {Y.aggregation}
            if (token == "Y")
            {
                return this.__getYExpressionValue(restProperties);
            }

            // {category.name}
            // {category.value}
            if (token == "category")
            {
                return this.__getSourceTargetExpressionValue(restProperties);
            }
            // Tokens outside the four handled here resolve to null.
            return null;
        }

        /// <summary>
        /// Identifier lookups go to the shared point-view helper, with this flow as the point.
        /// </summary>
        public object getIdentifierValue(string identifier)
        {
            return _PointViewIdentifierProxyUtility.getIdentifierValue(this, identifier);
        }
    }
}
