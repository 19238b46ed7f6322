/*
 * Builds the configuration side of a sankey plot. The constructor turns the plot's config option
 * into a sankey config. From it, it derives separate node and flow palette color providers, value
 * color providers and color iterators, picks the node text option and the node and flow tooltip
 * options by scope, and creates a view order comparer. The getters expose these values and fall
 * back to the plot-wide palette provider and color iterator when no node- or flow-specific one
 * exists. Encodings come from the sankey encodings builder, and the node label definition is built
 * lazily and added after the base data labels.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseSankeyPlotDefinition<TOwner> : _BasePlotDefinition<TOwner,
        ISankeyEncodingsDefinition>, ISankeyPlotDefinition where TOwner : class, ILayoutDefinition
    {
        /// <summary>
        ///     The node label definition.
        /// </summary>
        private ISankeyNodeLabelDefinition _nodeLabelDefinitionBackingField;

        /// <summary>
        /// Comparer created in the constructor from this plot definition; the setter is private, so
        /// it is assigned only there.
        /// </summary>
        public IComparer<IView> _visualViewOrderComparer
        {
            get => _visualViewOrderComparerBackingField;
            private set => _visualViewOrderComparerBackingField = value;
        }

        private IComparer<IView> _visualViewOrderComparerBackingField;

        /// <summary>
        /// Node value color provider: derived from the base _valueColorProvider and the node
        /// palette when the config has a node section, otherwise the base provider itself is used.
        /// </summary>
        public IValueColorProvider _nodeValueColorProvider
        {
            get => _nodeValueColorProviderBackingField;
            private set => _nodeValueColorProviderBackingField = value;
        }

        private IValueColorProvider _nodeValueColorProviderBackingField;

        /// <summary>
        /// Flow value color provider, always derived from the base _valueColorProvider together
        /// with the flow palette list, which is null when the config has no flow section.
        /// </summary>
        public IValueColorProvider _flowValueColorProvider
        {
            get => _flowValueColorProviderBackingField;
            private set => _flowValueColorProviderBackingField = value;
        }

        private IValueColorProvider _flowValueColorProviderBackingField;

        #region Config Option

        /// <summary>
        ///     The sankey plot config option
        /// </summary>
        private readonly ISankeyPlotConfigOption _sankeyPlotConfigOption;

        /// <summary>
        ///     Get plot label definition.
        /// </summary>
        /// <returns></returns>
        public ISankeyNodeLabelDefinition _getNodeLabelDefinition()
        {
            // The result is cached only once it is non-null, so while no plot-scoped node text
            // option exists, every call repeats this check and returns null again.
            if (_nodeLabelDefinitionBackingField == null)
            {
                if (_nodeTextOption != null && _nodeTextOption.scope == "plot")
                {
                    _nodeLabelDefinitionBackingField = new _SankeyNodeLabelDefinition(this, _nodeTextOption);
                }
            }

            return _nodeLabelDefinitionBackingField;
        }

        #endregion

        #region Color

        /// <summary>
        ///     The color palette. The color of every item is different.
        /// </summary>
        private readonly IPaletteColorProvider _nodePaletteColorProvider;

        /// <summary>
        /// Flow palette provider created in the constructor from the flow palette list;
        /// _getFlowPaletteColorProvider falls back to the plot-wide provider whenever this is null.
        /// </summary>
        private readonly IPaletteColorProvider _flowPaletteColorProvider;

        /// <summary>
        /// Iterators built from the node and flow palette providers in the constructor; the getters
        /// below fall back to the plot-wide iterator when these are null.
        /// </summary>
        private readonly IColorIterator _nodeColorIterator;

        private readonly IColorIterator _flowColorIterator;

        /// <summary>
        ///     Get the node palette color provider.
        /// </summary>
        /// <returns></returns>
        public IPaletteColorProvider _getNodePaletteColorProvider()
        {
            if (_nodePaletteColorProvider != null)
            {
                return _nodePaletteColorProvider;
            }

            // No node-specific provider was set, so the plot-wide provider from
            // _getPaletteColorProvider is returned instead.
            return _getPaletteColorProvider();
        }

        /// <summary>
        ///     Get the flow palette color provider.
        /// </summary>
        /// <returns></returns>
        public IPaletteColorProvider _getFlowPaletteColorProvider()
        {
            if (_flowPaletteColorProvider != null)
            {
                return _flowPaletteColorProvider;
            }

            // Same fallback as for nodes: without a flow-specific provider, the plot-wide one is
            // used.
            return _getPaletteColorProvider();
        }

        /// <summary>
        ///     Get the node color iterator.
        /// </summary>
        /// <returns></returns>
        public IColorIterator _getNodeColorIterator()
        {
            if (_nodeColorIterator != null)
            {
                return _nodeColorIterator;
            }

            // Fall back to the plot-wide iterator; null comes back only when neither a node
            // iterator nor a plot-wide iterator exists.
            if (_getColorIterator() != null)
            {
                return _getColorIterator();
            }

            return null;
        }

        /// <summary>
        ///     Get the flow color iterator.
        /// </summary>
        /// <returns></returns>
        public IColorIterator _getFlowColorIterator()
        {
            if (_flowColorIterator != null)
            {
                return _flowColorIterator;
            }

            // Same fallback order as the node iterator: flow iterator first, then the plot-wide
            // iterator, then null.
            if (_getColorIterator() != null)
            {
                return _getColorIterator();
            }

            return null;
        }

        #endregion

        #region Text & Tooltip

        /// <summary>
        /// Chosen once in the constructor by scope: the node text and node tooltip are the first
        /// entries scoped "plot", the flow tooltip is the first entry scoped "item" or "point", or
        /// with no scope at all.
        /// </summary>
        private readonly IPlotConfigTextOption _nodeTextOption;
        private readonly IPlotConfigTooltipOption _nodeTooltipOption;
        private readonly IPlotConfigTooltipOption _flowTooltipOption;

        #endregion


        /// <summary>
        /// Order matters here. The sankey config must be assigned first, because every later step
        /// reads _sankeyPlotConfigOption. The palette providers must also exist before the color
        /// iterators are built from them.
        /// </summary>
        public _BaseSankeyPlotDefinition(TOwner layoutDefinition, IDataSchema schema, IPlotOption option) : base(
            layoutDefinition, schema, option, null, null)
        {
            _sankeyPlotConfigOption = _processPlotConfigOption(option.config);

            // Node palette and value providers are specific only when the config has a node
            // section; otherwise the palette provider stays null and the value provider is the
            // base one.
            _nodePaletteColorProvider = (_sankeyPlotConfigOption.node != null) ? _createPaletteColorProvider(_sankeyPlotConfigOption.node.palette) : null;
            _nodeValueColorProvider = (_sankeyPlotConfigOption.node != null) ?  _createValueColorProvider(_valueColorProvider, _sankeyPlotConfigOption.node.palette) : _valueColorProvider;

            // Unlike the node case, flow providers are always created, and a null palette list is
            // passed when there is no flow section.
            List<IPaletteItemOption> flowItemPaletteOptions = (_sankeyPlotConfigOption.flow != null) ? _sankeyPlotConfigOption.flow.palette : null;
            _flowPaletteColorProvider = _createPaletteColorProvider(flowItemPaletteOptions);
            _flowValueColorProvider = _createValueColorProvider(_valueColorProvider, flowItemPaletteOptions);

            _nodeColorIterator = _createColorIterator(_nodePaletteColorProvider);
            _flowColorIterator = _createColorIterator(_flowPaletteColorProvider);

            _nodeTextOption = _processNodeTextOption(option);
            _nodeTooltipOption = _processNodeTooltipOption(option);
            _flowTooltipOption = _processFlowTooltipOption(option);

            // The comparer receives this definition at the end of the constructor, when all other
            // fields are already assigned.
            _visualViewOrderComparer = new SankeyViewOrderComparer(this);
        }


        /// <summary>
        ///     Create empty encodings definition.
        /// </summary>
        protected override ISankeyEncodingsDefinition _createEmptyEncodingsDefinition()
        {
            // Single-valued encodings are null, while the multi-valued ones (value, text, tooltip,
            // extend) get empty lists, so the empty definition still offers collections that can
            // be iterated.
            return new _SankeyEncodingsDefinition(this,
                null, // category
                new List<IAggregateValueEncodingDefinition>(), // value
                null, // color
                null, // shape
                null, // size
                null, // backgroundColor
                null, // lightness
                new List<IAggregateContentEncodingDefinition>(), // text
                new List<IAggregateContentEncodingDefinition>(), // tooltip
                new List<IAggregateContentEncodingDefinition>(), // extend
                null
            );
        }

        /// <summary>
        ///     Create encodings definition.
        /// </summary>
        /// <param name="option"></param>
        protected override ISankeyEncodingsDefinition _createEncodingsDefinition(IPlotEncodingsOption option)
        {
            // A new builder is made for each call; it fills a sankey encodings context and turns
            // it into the sankey encodings definition.
            _SankeyEncodingsDefinitionBuilder encodingsDefinitionBuilder =
                new _SankeyEncodingsDefinitionBuilder();
            return encodingsDefinitionBuilder._buildEncodingsDefinition(this, option);
        }

        #region Dataset

        /// <summary>
        ///     Create DataLabelDefinitions.
        /// </summary>
        /// <param name="textOptions"></param>
        /// <param name="pluginOptions"></param>
        /// <param name="pluginCollection"></param>
        protected override List<IDataLabelDefinition> _createDataLabelDefinitions(
            List<IPlotConfigTextOption> textOptions, List<IConfigPluginOption> pluginOptions,
            PluginCollection pluginCollection)
        {
            //To keep the order Firstly ,get the list from base class and then add label.
            List<IDataLabelDefinition> dataLabelDefinitions =
                base._createDataLabelDefinitions(textOptions, pluginOptions, pluginCollection);
            // Null when there is no plot-scoped node text option; in that case the base list is
            // returned unchanged.
            var labelDefinition = _getNodeLabelDefinition();
            if (labelDefinition != null)
            {
                dataLabelDefinitions.push(labelDefinition);
            }

            return dataLabelDefinitions;
        }

        #endregion

        #region Config Option

        /// <summary>
        /// Turns any config into a sankey config. A null config gives a new default with no option
        /// and no strict mode. A config that is already a sankey config is returned as the same
        /// instance. Any other config is wrapped around its option() value, keeping _strictMode
        /// when it implements IOptionStrictMode.
        /// </summary>
        private ISankeyPlotConfigOption _processPlotConfigOption(IPlotConfigOption config)
        {
            if (config == null)
            {
                return new _SankeyPlotConfigOption(null, null);
            }

            if (config is ISankeyPlotConfigOption)
            {
                return config as ISankeyPlotConfigOption;
            }

            // strictMode stays null when the config does not expose a strict mode.
            bool? strictMode = (config is IOptionStrictMode) ? ((IOptionStrictMode)config)._strictMode : null;
            if(config.option() != null)
            {
                return new _SankeyPlotConfigOption(config.option(), strictMode);
            }
            return new _SankeyPlotConfigOption(null, strictMode);
        }

        #endregion

        #region Text & Tooltip Option

        /// <summary>
        /// Returns the first non-null text option scoped "plot", or null when the list is missing
        /// or holds no such entry.
        /// </summary>
        private IPlotConfigTextOption _processNodeTextOption(IPlotOption option)
        {
            var textOptions = _sankeyPlotConfigOption.text;
            if (textOptions == null)
            {
                return null;
            }

            foreach (var textOption in textOptions)
            {
                if (textOption != null)
                {
                    if (textOption.scope == "plot")
                    {
                        return textOption;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first tooltip option scoped "plot", or null when the list is missing, empty
        /// or holds no such entry.
        /// </summary>
        private IPlotConfigTooltipOption _processNodeTooltipOption(IPlotOption option)
        {
            var tooltipOptions = _sankeyPlotConfigOption.tooltip;
            if (tooltipOptions == null || tooltipOptions.Count == 0)
            {
                return null;
            }

            foreach (var tooltipOption in tooltipOptions)
            {
                if (tooltipOption.scope == "plot")
                {
                    return tooltipOption;
                }
            }

            return null;
        }

        /// <summary>
        /// Example: for tooltips scoped ["plot", null], the node tooltip is the first entry and the
        /// flow tooltip is the second. A "plot" entry never becomes the flow tooltip, and an entry
        /// with no scope does.
        /// </summary>
        private IPlotConfigTooltipOption _processFlowTooltipOption(IPlotOption option)
        {
            var tooltipOptions = _sankeyPlotConfigOption.tooltip;
            if (tooltipOptions == null || tooltipOptions.Count == 0)
            {
                return null;
            }

            foreach (var tooltipOption in tooltipOptions)
            {
                switch (tooltipOption.scope)
                {
                    case "item":
                    case null:
                    case "point":
                        return tooltipOption;
                }
            }

            return null;
        }

        /// <summary>
        /// These accessors return values fixed in the constructor; nothing is recomputed on access.
        /// </summary>
        public IPlotConfigTextOption _getNodeTextOption()
        {
            return _nodeTextOption;
        }

        public IPlotConfigTooltipOption _getNodeTooltipOption()
        {
            return _nodeTooltipOption;
        }

        public IPlotConfigTooltipOption _getFlowTooltipOption()
        {
            return _flowTooltipOption;
        }

        #endregion

        /// <summary>
        /// Never null, since _processPlotConfigOption returns either the config itself, after a
        /// successful type check, or a newly created sankey config.
        /// </summary>
        public ISankeyPlotConfigOption _getSankeyPlotConfigOption()
        {
            return _sankeyPlotConfigOption;
        }

        /// <summary>
        /// Identifier of the data model type reported by every sankey plot definition.
        /// </summary>
        public override string _getDataModelType()
        {
            return "sankeyPlot";
        }
    }
}
