/*
 * Base view for one flow of a Sankey plot, built from a flow data record and its owning plot view.
 * The constructor copies the weight, derives a display weight from the plot's null and NaN
 * settings, and builds the text option, tooltip option and string formatter once; the getters
 * later return those same instances. Tooltips go through a template proxy that calls back into
 * getTokenValue and _getDefaultFormat. Those two methods map the tokens "from", "to", "weight" and
 * "value", plus a dotted path, onto data fields, encoding labels or field formats. Subclasses
 * supply the Sankey plot view, the source and target node views, and the index.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseSankeyFlowView<TDefinition, TOwnerView, TData> : _BasePointView<TDefinition, TOwnerView, TData, IPointStyleBuilder>, ISankeyFlowView, ISankeyFlowModel, IPointModel, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy
        where TDefinition : class, ISankeyPlotDefinition
        where TOwnerView : class, ISankeyPlotView, IWithDefinition<TDefinition>
        where TData : class, ISankeyFlowData
    {
        /// <summary>
        /// Built in the constructor with new, empty style, format and textStyle sub-options, so
        /// none of the three is null.
        /// </summary>
        private readonly IDataLabelOption _textOption;
        private readonly IPlotConfigTooltipOption _tooltipOption;
        private readonly IStringFormatting _stringFormatting;
        /// <summary>
        /// Weight after null and NaN handling by _getShowWeight; a plain double, so it is never
        /// null.
        /// </summary>
        private double _showWeight;

        /// <summary>
        /// The constructor calls this, and that happens before any subclass constructor body runs.
        /// An override must not depend on state assigned in that body.
        /// </summary>
        public abstract ISankeyPlotView _getSankeyPlotView();
        public abstract ISankeyNodeView _getSourceNodeView();
        public abstract ISankeyNodeView _getTargetNodeView();
        public abstract int _getIndex();

        public _BaseSankeyFlowView(TOwnerView plotView, TData data) : base(plotView, data)
        {
            this._weight = data._weight;

            // Uses data._weight directly rather than the property set just above, so the two steps
            // could be reordered without effect.
            this._showWeight = this._getShowWeight(data._weight, this._getSankeyPlotView()._getSankeyPlotDefinition());

           
            // The colour starts unset; the public setter on _color is the only way it gets a
            // value.
            this._color = null;           

            this._textOption = this._getTextOption(this._getDefinition());

            this._tooltipOption = this._getTooltipOption(this._getDefinition());           

            // The formatter is built from the default built-in string format builders, with a null
            // first argument and the plot definition's plugin collection. The same instance is
            // shared by the token values and the tooltip proxy.
            this._stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._getPlotView()._getPlotDefinition()._pluginCollection);
        }        

        #region IWithType

        public override ElementType type => ElementType.Flow;

        #endregion

        #region IPointModel

        public override IViewModel parent => this._getPlotView();

        /// <summary>
        /// Exposes the raw weight, which may be null or NaN, unlike _getShowWeight.
        /// </summary>
        public double? value => this._weight;

        #endregion

        #region ISankeyFlowModel

        public double? _weight { get; private set; }
        public ISankeyFlowModel _toSankeyFlowModel()
        {
            return this;
        }
        public IColor _color { get; set; }
        #endregion

        public double _getShowWeight()
        {
            return this._showWeight;
        }

        public override IPlotView _getPlotView()
        {
            return (IPlotView)this._owner;
        }

        protected override IPointStyleBuilder _createStyleBuilder()
        {
            // The style builder is closed over this abstract base type rather than a concrete
            // subclass.
            return new _SankeyFlowPointStyleBuilder<_BaseSankeyFlowView<TDefinition, TOwnerView, TData>>();
        }

        public override IDataLabelOption _getTextOption()
        {
            return this._textOption;
        }

        public override IPlotConfigTooltipOption _getTooltipOption()
        {
            return this._tooltipOption;
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Both the generic view name and the Sankey flow view name resolve to this object;
            // every other name is left to the base class.
            if (name == QueryInterface._IView || name == QueryInterface._ISankeyFlowView)
            {
                return this;
            }

            return base.queryInterface(name);
        }

        protected override _DataPointStyleOptionModel _createStyleModel()
        {
            // The flow section of the Sankey config may be null. In that case the style model is
            // created with a null style.
            ISankeyFlowOption flowOption = this._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;            
            return (flowOption != null) ? new _DataPointStyleOptionModel(flowOption.style) : new _DataPointStyleOptionModel(null);
        }

        private IDataLabelOption _getTextOption(TDefinition definition)
        {
            // Every call returns a fresh option whose style, format and textStyle are empty,
            // non-null objects.
            var sankeyPlotTextOption = new _PlotConfigTextOption();

            sankeyPlotTextOption.style = new _StyleOption();
            sankeyPlotTextOption.format = new _FormatOption();
            sankeyPlotTextOption.textStyle = new _TextStyleOption();

            return sankeyPlotTextOption;
        }

        private IPlotConfigTooltipOption _getTooltipOption(TDefinition definition)
        {
            IPlotConfigTooltipOption flowTooltipOption = definition._getFlowTooltipOption();
            // Starts from a clone of the definition's flow tooltip option when one exists,
            // otherwise from a new default option.
            IPlotConfigTooltipOption option = flowTooltipOption != null ? _PlotConfigTooltipOptionCloneMarker._plotConfigTooltipOptionCloneMarker._cloneOf(flowTooltipOption) : new _PlotConfigTooltipOption();

            // These two checks make sure the returned option always has both style and textStyle,
            // whichever source it came from.
            if (option.style == null)
            {
                option.style = new _StyleOption();
            }

            if (option.textStyle == null)
            {
                option.textStyle = new _TextStyleOption();
            }

            return option;
        }

        protected override string _getCustomTooltipTemplate()
        {
            var tooltipOption = this._getTooltipOption();

            // Returns null when there is no tooltip option or it has no template.
            if (tooltipOption != null && tooltipOption.template != null)
            {
                return tooltipOption.template;
            }

            return null;
        }

        protected override ITemplateProxy _getTooltipTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            // Tokens in the tooltip template are resolved by a point-view token proxy built on
            // this flow, the content encodings and the shared formatter.
            return new _TemplateProxyAgent(new _PointViewTokenProxy(this, contentEncodingDefinitions, this._stringFormatting, this), this, this);
        }

        protected override string _getDefaultTooltipTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            // The encoding templates come first, then the value span, all joined with "<br>". For
            // example, templates A and B give "A<br>B<br><span>${value}</span>", and no templates
            // give just the span.
            var result = new List<string>();
           
            var contentEncodingDefinitionTemplates = this._getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions);
            result = result.concat(contentEncodingDefinitionTemplates);

            result.push("<span>${value}</span>");

            return result.join("<br>");
        }

        private double _getShowWeight(double? _weight, IPlotDefinition plotDefinition)
        {
            var showNulls = plotDefinition._plotConfigOption.showNulls;
            var showNaNs = plotDefinition._plotConfigOption.showNaNs;

            // Because && binds tighter than ||, the result is 0 when the weight is null and
            // showNulls is Zero, or when it is NaN and showNaNs is Zero.
            if (_weight == null && showNulls == ShowNulls.Zero || Functions.isNaN(_weight) && showNaNs == ShowNulls.Zero)
            {
                return 0;
            }

            // Any other null weight also becomes 0.0 through ??, while a NaN weight under a
            // non-Zero showNaNs setting is returned as NaN.
            return _weight ?? 0.0;
        }

        #region  ITextFormatProxy

        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {            
            // Only token expressions with token "value" yield a format; all other expressions fall
            // through to null.
            if(syntaxExpression is ITokenSyntaxExpression)
            {
                var token = (syntaxExpression as ITokenSyntaxExpression).token;
                var path = (syntaxExpression as ITokenSyntaxExpression).path;          
                switch (token)
                {
                    case "value":
                        {
                            // The paths "value" and "weight" both return the value encoding
                            // field's format, and "category" returns the from-field's format.
                            if(path == "value")
                            {
                                return this._getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getValueEncodingDefinition()._fieldDefinition._format;
                            }
                            if (path == "category")
                            {
                                return this._getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getCategoryEncodingDefinition()._fromFieldDefinition._format;
                            }
                            if (path == "weight")
                            {
                                return this._getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getValueEncodingDefinition()._fieldDefinition._format;
                            }
                            // Any other path is matched against the encoding names of the tooltip
                            // encodings' data fields. The first match wins, and no match ends in
                            // null.
                            foreach (var definition in this._getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._tooltipEncodingDefinitions)
                            {
                                var fieldDefinition = definition._getFieldDefinition();
                                if (path == fieldDefinition._getDataField()._getEncodingName())
                                {
                                    return fieldDefinition._format;
                                }
                            }
                            break;
                        }
                }
            }            
            
            return null;
        }

        /// <summary>
        /// No default format type is given for flows.
        /// </summary>
        public string _getDefaultFormatType()
        {
            return null;
        }        

        #endregion

        public IStringFormatting _getStringFormatting()
        {
            return this._stringFormatting;
        }

        #region ITokenProxy

        private IValue _getFlowFromValue(List<string> path)
        {
            // shift consumes only the first path segment; any further segments are ignored.
            var property = path.shift();
            var fromLabel = this._getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getCategoryEncodingDefinition()._fromFieldDefinition._label;

            // "fromLabel" yields the from-field's label and "from" yields the record's source.
            // Other properties, or a null label or source, give null.
            if (property == "fromLabel")
            {
                if (fromLabel != null)
                {
                    // The label string is cast to DataValueType so it can be wrapped and formatted
                    // like a data value.
                    var dataValue = (DataValueType)fromLabel;
                    return new _DataValueInfo(dataValue, this._stringFormatting);
                }
            }
            else if (property == "from")
            {
                var fromValue = this._data._source;

                if (fromValue != null)
                {
                    return new _DataValueInfo(fromValue, this._stringFormatting);
                }
            }

            return null;
        }

        private IValue _getFlowToValue(List<string> path)
        {
            // Mirrors _getFlowFromValue for the target side, using "toLabel" and "to".
            var property = path.shift();
            var toLabel = this._getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getCategoryEncodingDefinition()._toFieldDefinition._label;

            if (property == "toLabel")
            {
                if (toLabel != null)
                {
                    var dataValue = (DataValueType)toLabel;
                    return new _DataValueInfo(dataValue, this._stringFormatting);
                }
            }
            else if (property == "to")
            {
                var toValue = this._data._target;

                if (toValue != null)
                {
                    return new _DataValueInfo(toValue, this._stringFormatting);
                }
            }

            return null;
        }

        private IValue _getWeightExpressionValue(List<string> path)
        {
            var property = path.shift();
            var valueLabel = this._getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getValueEncodingDefinition()._getLabel();

            // "weightLabel" yields the value encoding's label.
            if (property == "weightLabel")
            {
                if (valueLabel != null)
                {
                    var dataValue = (DataValueType)valueLabel;
                    return new _DataValueInfo(dataValue, this._stringFormatting);
                }
            }

            // "weight" reads _data._value, not the _weight property that backs value.
            if (property == "weight")
            {
                var value = this._data._value;

                if (value != null)
                {
                    return new _DataValueInfo(value, this._stringFormatting);
                }
            }

            if (property == "weightAggregate")
            {
                // "weightAggregate" turns the value encoding's aggregate into its string form. A
                // null aggregate, or one with no string form, gives null.
                var rawValueAggregate = this._getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getValueEncodingDefinition()._aggregate;
                if (rawValueAggregate != null)
                {
                    var valueAggregate = _EnumUtility._toStringFromAggregate((Aggregate)rawValueAggregate);
                    if (valueAggregate != null)
                    {
                        var dataValue = (DataValueType)valueAggregate;
                        return new _DataValueInfo(dataValue, this._stringFormatting);
                    }
                }
            }

            return null;
        }

        private IValue _getValueFromToValue(List<string> path)
        {
            var property = path.shift();
            var categoryEncodingDefinition = this._getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getCategoryEncodingDefinition();
            var sourceLabel = categoryEncodingDefinition._fromFieldDefinition._label;
            var targetLabel = categoryEncodingDefinition._toFieldDefinition._label;            

            if (property == "links")
            {
                // C# string concatenation treats null operands as empty, so this label is never
                // null. For example, labels "Region" and "Product" give "Region -> Product", and
                // two null labels give " -> ".
                var label = sourceLabel + " -> " + targetLabel;

                if (label != null)
                {
                    var dataValue = (DataValueType)label;
                    return new _DataValueInfo(dataValue, this._stringFormatting);
                }
            }

            if (property == "linkValue")
            {
                var source = this._data._source;
                var target = this._data._target;

                // "linkValue" needs both source and target; if either is missing, the result is
                // null.
                if (source != null && target != null)
                {
                    return new _SourceTargetValueInfo(source, target, this._stringFormatting);
                }
            }

            return null;
        }
        public IValue getTokenValue(string token, string path, double? index)
        {
            if(token == null)
            {
                return null;
            }

            // The path is split on ".", so token "value" with path "links" becomes the list
            // ["links"], and only its first element is used.
            List<string> paths = path.split(".");

            // Unknown tokens fall through to null.
            switch (token)
            {
                case "from":
                    {
                        return this._getFlowFromValue(paths);
                    }
                case "to":
                    {
                        return this._getFlowToValue(paths);
                    }
                case "weight":
                    {
                        return this._getWeightExpressionValue(paths);
                    }
                case "value":
                    {
                        return this._getValueFromToValue(paths);
                    }
            }

            return null;
        }

        #endregion

        public object getIdentifierValue(string identifier)
        {
            // Identifier lookup is delegated to the shared point-view utility, with this flow as
            // the point.
            return _PointViewIdentifierProxyUtility.getIdentifierValue(this, identifier);
        }
    }
}
