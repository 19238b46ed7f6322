/*
 * Represents one flow (link) of a sankey plot, built from a single flow data item. The constructor
 * reads the sankey plot definition once and caches a display weight, a text option, a tooltip
 * option and a string formatter built from the built-in format builders plus the definition's
 * plugins. Tooltip templates are resolved through a token proxy that calls back into
 * getTokenValue, _getDefaultFormat and getIdentifierValue. getTokenValue splits the path on dots
 * and dispatches the four _sankeyFlow tokens to private resolvers, each of which reads the first
 * path segment. The sankey plot view, source and target node views and index are supplied by
 * derived classes.
 */
using GrapeCity.DataVisualization.String;
using System.Text.Encodings.Web;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    //带方向的flow
    public abstract class _SankeyFlowView : _BasePointView<ISankeyPlotView, ISankeyFlowData>, ISankeyFlowView, ISankeyFlowModel, ITokenProxy, IIdentifierProxy, ITextFormatProxy
    {

        public override ElementType type => ElementType.Flow;
        public override IViewModel? parent => _getPlotView();

        /// <summary>
        /// Exposes the raw weight, which may be null or NaN; the substituted display value is
        /// available through _getShowWeight instead.
        /// </summary>
        public double? value => _weight;

        private IDataLabelOption _mainDataLabelOption;
        private IPlotConfigTooltipOption _plotConfigTooltipOption;
        private IStringFormatting _stringFormatting;
        /// <summary>
        /// Weight after null/NaN substitution by _safeWeight, computed once in the constructor and
        /// never null.
        /// </summary>
        private double _showWeight;

        public double? _weight { get; private set; }

        protected _SankeyFlowView(ISankeyPlotView plotView, ISankeyFlowData data, IPointStyleBuilder pointStyleBuilder)
            : base(plotView, data, pointStyleBuilder)
        {
            var plotDefinition = plotView._getSankeyPlotDefinition();
            this._weight = data._weight;
            // The raw weight is kept in _weight alongside this substituted copy, so both the
            // original and the displayed value stay available.
            this._showWeight = this._safeWeight(data._weight, plotDefinition);
            this._mainDataLabelOption = this._getMainTextModel(plotDefinition);
            this._plotConfigTooltipOption = this._getFlowTooltipOption(plotDefinition);
            // One formatter per flow, shared by every _DataValueInfo the token resolvers below
            // create.
            this._stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, plotDefinition._pluginCollection);
        }

        public abstract ISankeyPlotView _getSankeyPlotView();
        public abstract ISankeyNodeView _getSourceNodeView();
        public abstract ISankeyNodeView _getTargetNodeView();
        public abstract int _getIndex();

        public ISankeyFlowModel _toSankeyFlowModel() => this;

        public IColor? _color { get; set; } = default!;

        public double _getShowWeight()
        {
            return _showWeight;
        }

        public override IPlotView _getPlotView()
        {
            return _owner;
        }

        public override IDataLabelOption _getTextOption() => _mainDataLabelOption!;

        public override IPlotConfigTooltipOption? _getTooltipOption()
        {
            return _plotConfigTooltipOption;
        }

        public override IQueryInterface? queryInterface(string name)
        {
            // Only these two interface names are answered here; every other name goes to the base
            // implementation.
            if (name == "ISankeyFlowView" || name == "ISankeyFlowModel")
            {
                return this;
            }

            return base.queryInterface(name);
        }


        protected override _DataPointStyleOptionModel _createStyleModel()
        {
            // flow may be null, in which case the style model is created with a null style.
            var opt = _getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;
            return new _DataPointStyleOptionModel(opt?.style);
        }

        private IPlotConfigTooltipOption _getFlowTooltipOption(ISankeyPlotDefinition a)
        {
            // When the definition has a flow tooltip option, the value returned by _cloneOf is the
            // one patched below; otherwise a new default option is patched.
            var option = a._getFlowTooltipOption() != null ? _PlotConfigTooltipOptionCloneMarker._plotConfigTooltipOptionCloneMarker._cloneOf(a._getFlowTooltipOption()!) : new _PlotConfigTooltipOption();

            // After these two checks the returned option always has non-null style and textStyle.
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

        private IDataLabelOption _getMainTextModel(ISankeyPlotDefinition a)
        {
            // Always a fresh option with empty style, format and textStyle; nothing from the plot
            // definition is copied into it.
            var option = new _PlotConfigTextOption
            {
                style = new _StyleOption(),
                format = new _FormatOption(),
                textStyle = new _TextStyleOption(),
            };

            return option;
        }

        protected override string? _getCustomTooltipTemplate()
        {
            // Returns the template only when both the tooltip option and its template are set;
            // otherwise null.
            var o = _getTooltipOption();
            if (o != null && o.template != null)
            {
                return o.template;
            }
            return null;
        }

        protected override ITemplateProxy _getTooltipTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            // The flow itself fills several roles here because it implements ITokenProxy,
            // IIdentifierProxy and ITextFormatProxy.
            var agentTokenProxy = new _PointViewTokenProxy(this, contentEncodingDefinitions, this._stringFormatting, this);
            return new _TemplateProxyAgent(agentTokenProxy, this, this);
        }

        protected override string _getDefaultTooltipTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            var templates = _getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions);

            List<string> traceAll = new List<string>();
            // This first entry is a template expression that joins the from, to and weight names
            // with ':'. The result is this line followed by each content-encoding template, all
            // separated by ";\n".
            traceAll.push($"tooltip: [_sankeyFlow.from.name, _sankeyFlow.to.name, _sankeyFlow.weight.name].join(':')");

            traceAll = traceAll.concat(templates);
            return string.Join(";\n", traceAll);
        }

        /// <summary>
        /// Null weight ends as 0.0 whatever showNulls says, because the final ?? also maps it to
        /// zero. NaN becomes 0.0 only when showNaNs is Zeros and otherwise passes through as NaN.
        /// Finite values are unchanged, e.g. 12.5 stays 12.5.
        /// </summary>
        private double _safeWeight(double? weight, IPlotDefinition plotDefinition)
        {
            var showNullsOption = plotDefinition._plotConfigOption.showNulls;
            var showNaNsOption = plotDefinition._plotConfigOption.showNaNs;

            if (!weight.HasValue && showNullsOption == ShowNulls.Zeros)
            {
                return 0.0;
            }

            if ((TypeScript.Functions.isNaN(weight) && showNaNsOption == ShowNulls.Zeros))
            {
                return 0.0;
            }

            return weight ?? 0.0;
        }

        /// <summary>
        /// Only token expressions get a format. The three built-in tokens match when the path is
        /// "_name" and return the format of their encoding field; any other token is looked up
        /// among the tooltip encodings. Every other case returns null.
        /// </summary>
        public string? _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {
            if (syntaxExpression is ITokenSyntaxExpression)
            {
                var tokenSyntaxExpression = syntaxExpression as ITokenSyntaxExpression;
                var token = (tokenSyntaxExpression?.token)!;
                var path = tokenSyntaxExpression!.path;
                ISankeyEncodingsDefinition ed = _getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()!;

                if (token == "_sankeyFlow.from" && path == "_name")
                {
                    var field = ed._getCategoryEncodingDefinition()._fromFieldDefinition;
                    return field._format;
                }
                if (token == "_sankeyFlow.to" && path == "_name")
                {
                    var field = ed._getCategoryEncodingDefinition()._toFieldDefinition;
                    return field._format;
                }
                if (token == "_sankeyFlow.weight" && path == "_name")
                {
                    var field = ed._getValueEncodingDefinition()._fieldDefinition;
                    return field._format;
                }

                // The first tooltip encoding whose field name equals the token wins.
                foreach (var x in ed._tooltipEncodingDefinitions)
                {
                    var field = x._getFieldDefinition();
                    if (token == field._getFieldName())
                    {
                        return field._format;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Flows define no default format type.
        /// </summary>
        public string? _getDefaultFormatType()
        {
            return null;
        }

        public IStringFormatting? _getStringFormatting()
        {
            return this._stringFormatting;
        }

        /// <summary>
        /// shift consumes the first path segment from the caller's list. "name" yields the
        /// from-field label and "data" the flow's source; a missing value or any other segment
        /// gives null.
        /// </summary>
        private IValue? _DataModel_category_fromValue(List<string> path)
        {
            var token = path.shift();
            var field = _getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getCategoryEncodingDefinition()._fromFieldDefinition;
            if (token == "name")
            {
                var label = field._label;
                if (label != null)
                {
                    return new _DataValueInfo(label, this._stringFormatting);
                }
            }
            else if (token == "data")
            {
                var source = _data._source;
                if (source != null)
                {
                    return new _DataValueInfo(source, this._stringFormatting);
                }
            }

            return null;
        }

        /// <summary>
        /// Mirrors the from resolver, using the to-field label and the flow's target.
        /// </summary>
        private IValue? _DataModel_category_toValue(List<string> path)
        {
            var token = path.shift();
            var field = _getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getCategoryEncodingDefinition()._toFieldDefinition;
            if (token == "name")
            {
                var label = field._label;
                if (label != null)
                {
                    return new _DataValueInfo(label, this._stringFormatting);
                }
            }
            else if (token == "data")
            {
                var target = _data._target;
                if (target != null)
                {
                    return new _DataValueInfo(target, this._stringFormatting);
                }
            }

            return null;
        }

        /// <summary>
        /// "name" gives the value encoding's label and "data" the raw _data._value. "statistic"
        /// gives the aggregate converted to a string, or null when there is no aggregate or no
        /// string for it.
        /// </summary>
        private IValue? _DataModel_value_getValue(List<string> path)
        {
            var token = path.shift();
            var value = _getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getValueEncodingDefinition();
            if (token == "name")
            {
                var label = value._getLabel();
                if (label != null)
                {
                    return new _DataValueInfo(label, this._stringFormatting);
                }
            }
            else if (token == "data")
            {
                var source = _data._value;
                if (source != null)
                {
                    return new _DataValueInfo(source, this._stringFormatting);
                }
            }
            else if (token == "statistic")
            {
                var aggregate = value._aggregate;
                if (aggregate != null)
                {
                    // A null result here means the aggregate has no string form, and the method
                    // then returns null.
                    var aggregateString = _EnumUtility._toStringFromAggregate(aggregate.Value);
                    if (aggregateString != null)
                    {
                        return new _DataValueInfo(aggregateString, this._stringFormatting);
                    }
                }

            }

            return null;
        }

        /// <summary>
        /// "name" joins the from and to field labels with a hyphen, e.g. labels "Country" and
        /// "Product" give "Country-Product". "data" returns a combined source/target value only
        /// when both are non-null.
        /// </summary>
        private IValue? _DataModel_category_getValue(List<string> path)
        {
            var token = path.shift();
            var categoryEncodingDefinition = _getSankeyPlotView()._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getCategoryEncodingDefinition();
            var fromField = categoryEncodingDefinition._fromFieldDefinition;
            var toField = categoryEncodingDefinition._toFieldDefinition;
            if (token == "name")
            {
                var label = $"{fromField._label}-{toField._label}";
                if (label != null)
                {
                    return new _DataValueInfo(label, this._stringFormatting);
                }
            }
            else if (token == "data")
            {
                var source = _data._source;
                var target = _data._target;
                if (source != null && target != null)
                {
                    return new _SourceTargetValueInfo(source, target, this._stringFormatting);
                }
            }

            return null;
        }



        /// <summary>
        /// index is not used. A null or unrecognised token returns null. Example: token
        /// "_sankeyFlow.weight" with path "statistic" splits to ["statistic"] and resolves to the
        /// aggregate's name.
        /// </summary>
        public IValue? getTokenValue(string token, string path, double? index)
        {
            if (token == null)
            {
                return null;
            }
            // The resolvers read only the first segment of this array; any further segments are
            // ignored.
            var pathArray = StringExtension.split(path, ".");

            if (token == "_sankeyFlow.from")
            {
                return this._DataModel_category_fromValue(pathArray);
            }
            else if (token == "_sankeyFlow.to")
            {
                return this._DataModel_category_toValue(pathArray);
            }
            else if (token == "_sankeyFlow.weight")
            {
                return this._DataModel_value_getValue(pathArray);
            }
            else if (token == "_sankeyFlow.name")
            {
                return this._DataModel_category_getValue(pathArray);
            }
            return null;
        }

        /// <summary>
        /// Identifier lookups are delegated to the shared point-view utility, with this flow as the
        /// context.
        /// </summary>
        public object? getIdentifierValue(string identifier)
        {
            return _PointViewIdentifierProxyUtility.getIdentifierValue(this, identifier);
        }

    }
}
