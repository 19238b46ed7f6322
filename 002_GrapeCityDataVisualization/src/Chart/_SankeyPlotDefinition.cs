/*
 * Abstract plot definition for sankey charts. The constructor first converts the plot's config
 * into a sankey config, then builds node and flow color providers and iterators from their
 * palettes, picks the node text option and the node and flow tooltip options by scope, and
 * installs a view order comparer. The public node and flow accessors fall back to the base
 * definition's palette provider or color iterator whenever the palette-specific one is null. The
 * node label definition is created lazily and appended after the base data labels.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// Describes the chart's sankey plot.
    /// </summary>
    /// <typeparam name="TLayoutDefinition">Type describing chart's layout.</typeparam>
    public abstract class _SankeyPlotDefinition<TLayoutDefinition> : _BasePlotDefinition<TLayoutDefinition, ISankeyEncodingsDefinition>, ISankeyPlotDefinition  where TLayoutDefinition : class, ILayoutDefinition
    {
        /// <summary>
        /// Cached by _getNodeLabelDefinition on its first successful build; it stays null while
        /// there is no node-scoped text option.
        /// </summary>
        private ISankeyNodeLabelDefinition _nodeLabelDefinition;

        /// <summary>
        /// Sankey form of the plot config, built once in the constructor; the palette, text and
        /// tooltip fields below are all derived from it.
        /// </summary>
        private readonly Options.ISankeyPlotConfigOption _sankeyPlotConfigOption;

        /// <summary>
        /// The node provider stays null when the config has no node section; both public properties
        /// fall back to the base palette provider whenever their field is null.
        /// </summary>
        private IPaletteColorProvider _nodePaletteColorProvider_fld;
        private IPaletteColorProvider _flowPaletteColorProvider_fld;

        /// <summary>
        /// Built from the palette-specific providers, not from the fallbacks, so the fallback to
        /// the base iterator happens later in the accessor methods.
        /// </summary>
        private IColorIterator _nodeColorIterator_fld;
        private IColorIterator _flowColorIterator_fld;

        /// <summary>
        /// Picked by scope from the sankey config during construction; each may be null when no
        /// item matches.
        /// </summary>
        private Options.IPlotConfigTextOption _nodeTextOption;
        private Options.IPlotConfigTooltipOption _nodeTooltipOption;
        private Options.IPlotConfigTooltipOption _flowTooltipOption;
        /// <summary>
        /// _SankeyPlotDefinition constructor.
        /// </summary>
        /// <param name="layoutDefinition">Chart's layout definition of type {@link _LayoutDefinition} or {@link _MultipleLayoutDefinition}.</param>
        /// <param name="schema">(IDataSchema) Chart's data schema of type {@link _DataSchema}.</param>
        /// <param name="option">(IPlotOption) Plot definition options of type {@link IPlotOption}.</param>
        public _SankeyPlotDefinition(TLayoutDefinition layoutDefinition, IDataSchema schema, Options.IPlotOption option, IPlotViewBuilder plotViewBuilder, IPlotDataBuilder plotDataBuilder)
            : base(layoutDefinition, schema, option, plotViewBuilder, plotDataBuilder, new _SankeyEncodingsDefinitionBuilder(null), null, null)
        {
            // Must run first, because every later step in the constructor reads
            // _sankeyPlotConfigOption.
            this._sankeyPlotConfigOption = this._toSankeyPlotConfigOption(option.config);


            // Without a node section, the node palette provider stays null and the node value
            // color provider reuses the base _valueColorProvider unchanged.
            this._nodePaletteColorProvider_fld = this._sankeyPlotConfigOption.node != null ? _createPaletteColorProvider(this._sankeyPlotConfigOption.node.palette) : null;
            this._nodeValueColorProvider = this._sankeyPlotConfigOption.node != null ? _createValueColorProvider(this._valueColorProvider, this._sankeyPlotConfigOption.node.palette) : this._valueColorProvider;
            // Unlike node, flow is dereferenced without a null check, so the sankey config is
            // expected to always carry a flow section.
            this._flowPaletteColorProvider_fld = _createPaletteColorProvider(this._sankeyPlotConfigOption.flow.palette);
            this._flowValueColorProvider = _createValueColorProvider(this._valueColorProvider, this._sankeyPlotConfigOption.flow.palette);

            this._nodeColorIterator_fld = _createColorIterator(this._nodePaletteColorProvider_fld);
            this._flowColorIterator_fld = _createColorIterator(this._flowPaletteColorProvider_fld);

            // Scope lookups over the sankey config's text and tooltip lists; the matching rules
            // are in the helpers below.
            this._nodeTextOption = this._createNodeTextOption(option);
            this._nodeTooltipOption = this._createNodeTooltipOption(option);
            this._flowTooltipOption = this._createFlowTooltipOption(option);

            // This is the only assignment of the comparer, since its setter is private.
            this._visualViewOrderComparer = new DelegateViewOrderComparer(this);
        }

        /// <summary>
        /// Creates an empty encodings definition.
        /// </summary>
        /// <returns>Empty sankey encodings definition.</returns>
        protected override ISankeyEncodingsDefinition _createEmptyEncodingsDefinition()
        {
            // Four slots receive fresh empty lists (detail, value, and two aggregate-field lists)
            // and the other seven are null. Each call creates new lists, so no two empty
            // definitions share a list.
            return new _SankeyEncodingsDefinition(
                null,
                new List<IDetailEncodingDefinition>(),
                new List<IValueEncodingDefinition>(),
                null,
                null,
                null,
                null,
                null,
                new List<IAggregateFieldEncodingDefinition>(),
                new List<IAggregateFieldEncodingDefinition>(),
                null);
        }

        /// <summary>
        /// Takes the base data labels and, when a node label definition exists, appends it last;
        /// for example, base labels [a, b] become [a, b, node]. Calling the getter here also
        /// triggers the lazy creation.
        /// </summary>
        protected override List<IDataLabelDefinition> _createDataLabelDefinitions(List<Options.IPlotConfigTextOption> textOptions, List<Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            var labelDefinitions = base._createDataLabelDefinitions(textOptions, pluginOptions, pluginCollection);
            var nodeLabelDefinition = this._getNodeLabelDefinition();
            if (nodeLabelDefinition != null)
            {
                labelDefinitions.push(nodeLabelDefinition);
            }
            return labelDefinitions;
        }

        /// <summary>
        /// A config that already is a sankey config is returned as the same instance. Any other
        /// config is wrapped in a new _SankeyPlotConfigOption built from its raw option, or from
        /// null if that is missing.
        /// </summary>
        private Options.ISankeyPlotConfigOption _toSankeyPlotConfigOption(Options.IPlotConfigOption config)
        {
            if (config is Options.ISankeyPlotConfigOption)
            {
                return (Options.ISankeyPlotConfigOption)config;
            }

            // strict stays null when the config does not implement IOptionStrictMode. A null
            // config fails both type checks and then throws at config.option(), so config must not
            // be null.
            var strict = config is IOptionStrictMode ? ((IOptionStrictMode)config)._strictMode : (bool?)null;
            return config.option() != null ?
                new Options._SankeyPlotConfigOption(config.option(), strict) :
                new Options._SankeyPlotConfigOption(null, strict);
        }

        /// <summary>
        /// Returns the first text option whose scope is exactly "node", or null if there is none.
        /// The first match wins, and items with a "default" scope are not accepted here.
        /// </summary>
        private Options.IPlotConfigTextOption _createNodeTextOption(Options.IPlotOption option)
        {
            foreach (var item in this._sankeyPlotConfigOption.text)
            {
                if (item.scope == "node")
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first tooltip option scoped "node", or null. Unlike flows, nodes do not
        /// accept a "default" scope.
        /// </summary>
        private Options.IPlotConfigTooltipOption _createNodeTooltipOption(Options.IPlotOption option)
        {
            foreach (var item in this._sankeyPlotConfigOption.tooltip)
            {
                if (item.scope == "node")
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first tooltip option scoped "flow" or "default", whichever comes first in
        /// the list. For example, with items [default, flow] the default one is returned.
        /// </summary>
        private Options.IPlotConfigTooltipOption _createFlowTooltipOption(Options.IPlotOption option)
        {
            foreach (var item in this._sankeyPlotConfigOption.tooltip)
            {
                if (item.scope == "flow" || item.scope == "default")
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Backing field for the comparer, set once in the constructor.
        /// </summary>
        private IComparer<IView> _visualViewOrderComparer_fld;
        public IComparer<IView> _visualViewOrderComparer
        {
            get { return this._visualViewOrderComparer_fld; }
            private set { this._visualViewOrderComparer_fld = value; }
        }

        /// <summary>
        /// Node palette provider, falling back to the base palette provider when no node-specific
        /// one was built.
        /// </summary>
        public IPaletteColorProvider _nodePaletteColorProvider
        {
            get { return this._nodePaletteColorProvider_fld ?? this._getPaletteColorProvider(); }
        }

        private IValueColorProvider _nodeValueColorProvider_fld;
        /// <summary>
        /// Derived from the base _valueColorProvider and the node palette when the config has a
        /// node section; otherwise it is the base provider itself.
        /// </summary>
        public IValueColorProvider _nodeValueColorProvider
        {
            get { return this._nodeValueColorProvider_fld; }
            private set { this._nodeValueColorProvider_fld = value; }
        }

        /// <summary>
        /// Flow palette provider, with the same fallback to the base provider when its field is
        /// null.
        /// </summary>
        public IPaletteColorProvider _flowPaletteColorProvider
        {
            get { return this._flowPaletteColorProvider_fld ?? this._getPaletteColorProvider(); }
        }

        private IValueColorProvider _flowValueColorProvider_fld;
        /// <summary>
        /// Always derived in the constructor from the base _valueColorProvider and the flow
        /// palette.
        /// </summary>
        public IValueColorProvider _flowValueColorProvider
        {
            get { return this._flowValueColorProvider_fld; }
            private set { this._flowValueColorProvider_fld = value; }
        }

        /// <summary>
        /// On the first call with a node-scoped text option, creates and caches the node label
        /// definition. Without such an option it returns null each time, because _nodeTextOption is
        /// only assigned in the constructor.
        /// </summary>
        public ISankeyNodeLabelDefinition _getNodeLabelDefinition()
        {
            if (this._nodeLabelDefinition == null)
            {
                if (this._nodeTextOption != null)
                {
                    // Repeats the scope check already made when the option was picked.
                    if (this._nodeTextOption.scope == "node")
                    {
                        this._nodeLabelDefinition = new _SankeyNodeLabelDefinition(this, this._nodeTextOption);
                    }
                }
            }
            return this._nodeLabelDefinition;
        }

        /// <summary>
        /// Prefers the node-specific iterator, then the base iterator, and returns null when
        /// neither exists. The base iterator is fetched once for the null test and again for the
        /// return value.
        /// </summary>
        public IColorIterator _nodeColorIterator()
        {
            if (this._nodeColorIterator_fld != null)
            {
                return this._nodeColorIterator_fld;
            }
            if (this._getColorIterator() != null)
            {
                return this._getColorIterator();
            }
            return null;
        }

        /// <summary>
        /// Same fallback order as _nodeColorIterator, but using the flow iterator.
        /// </summary>
        public IColorIterator _flowColorIterator()
        {
            if (this._flowColorIterator_fld != null)
            {
                return this._flowColorIterator_fld;
            }
            if (this._getColorIterator() != null)
            {
                return this._getColorIterator();
            }
            return null;
        }

        public Options.IPlotConfigTextOption _getNodeTextOption()
        {
            return this._nodeTextOption;
        }

        public Options.IPlotConfigTooltipOption _getNodeTooltipOption()
        {
            return this._nodeTooltipOption;
        }

        public Options.IPlotConfigTooltipOption _getFlowTooltipOption()
        {
            return this._flowTooltipOption;
        }

        /// <summary>
        /// Returns the config built in the constructor, which is the caller's own instance when
        /// option.config was already a sankey config.
        /// </summary>
        public Options.ISankeyPlotConfigOption _getSankeyPlotConfigOption()
        {
            return this._sankeyPlotConfigOption;
        }

        /// <summary>
        /// Reports "sankey" as the data model type, unless a subclass overrides it.
        /// </summary>
        public override string _getDataModelType()
        {
            return "sankey";
        }
    }
}
