/*
 * Builds the per-plot definition from a plot option. The constructor settles the config, the
 * palette and value color providers, the legend symbol builder and adopter, nested point layouts,
 * the hover policy and an ordered list of symbol providers. Encodings, overlays, data labels and
 * the default style are built on first request and cached. Subclasses supply the encodings, the
 * plot data, the view, the data-model type and the coordinate-system type. Legend traversal reads
 * the cached encodings and overlays, and palette lookups fall back to the owning layout when this
 * plot has no usable palette.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// Generic over the owning layout and the concrete encodings type; the public and interface
    /// members mostly delegate to the abstract factories, to cached lazy builders or to the owner.
    /// </summary>
    public abstract class _BasePlotDefinition<TOwner, TEncodingsDefinition>
        : _BaseDefinition<TOwner>, IGenericPlotDefinition<TEncodingsDefinition>, IPlotDefinition
        where TOwner : ILayoutDefinition
        where TEncodingsDefinition : IEncodingsDefinition
    {
        /// <summary>
        /// Lazy caches: a null value means the item has not been built yet, and the matching getter
        /// fills it on first call.
        /// </summary>
        private TEncodingsDefinition _namedGenericEncodingsDefinition;
        /// <summary>
        /// Null when the plot config has no palette or the palette yields no color options;
        /// _getPaletteColorProvider then uses the owner's provider instead.
        /// </summary>
        private IPaletteColorProvider _paletteColorProvider;
        private List<IOverlayDefinition> _namedOverlayDefinitions;
        private List<IDataLabelDefinition> _namedDataLabelDefinitions;
        private ISymbolDefinitionProvider _namedSymbolDefinitionProvider;
        /// <summary>
        /// Filled once at the end of the constructor; later getters return this same list.
        /// </summary>
        private List<ISymbolDefinitionProvider> _symbolDefinitionProviderList;
        private IStyle _namedDefaultStyle;
        private IColorIterator _colorIterator;

        public _BasePlotDefinition(TOwner owner, IDataSchema schema, IPlotOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder, ILegendAdopter legendAdopter)
            : base(owner)
        {
            this._axisOptions = new List<IAxisOption>();

            this._dataSchema = schema;
            this._plotOption = option;
            // A missing config is replaced by an empty one, so later reads of palette, plugins,
            // overlays, text and shapes only null-check the fields, not the config itself.
            this._plotConfigOption = option.config != null ? option.config : new _PlotConfigOption();

            this._paletteColorProvider = this._createPaletteColorProvider(this._plotConfigOption.palette);
            // Chained to the owner's value color provider; when the palette is null or has no
            // value-bound colors, the owner's provider is used directly rather than wrapped.
            this._valueColorProvider = this._createValueColorProvider(
                owner._getValueColorProvider(), this._plotConfigOption.palette);

            this._legendSymbolViewBuilder = legendSymbolViewBuilder != null
                ? legendSymbolViewBuilder
                : new _LegendSymbolViewBuilder(false, true);
            // A legend adopter produced from the plot-area plugins takes priority; the constructor
            // argument is used only when the plugin builders return null.
            var legendAdopterFromPlugin = _BuildInLegendAdopterBuilderCollection._defaultBuilders()._legendAdopters(this, owner._getPlotAreaOption().plugins, owner._pluginCollection);
            this._legendAdopter = legendAdopterFromPlugin != null ? legendAdopterFromPlugin : legendAdopter;

            // Nested point layouts exist only when the option has points; otherwise
            // _pointLayoutListDefinition stays null. Missing axes or plots become empty lists.
            if (option.points != null)
            {
                var pointsConfig = option.points.config;
                var coordinateAxes = pointsConfig != null && pointsConfig.axes != null ? pointsConfig.axes : new List<IAxisOption>();
                var plots = option.points.plots != null ? option.points.plots : new List<IPlotOption>();
                this._pointLayoutListDefinition = new _PointLayoutListDefinition(owner, plots, coordinateAxes);
            }

            // Uses only this plot's palette provider, so the iterator is null whenever that
            // provider is null; it does not fall back to the owner's palette.
            this._colorIterator = this._createColorIterator(this._paletteColorProvider);

            this._hoverBehaviorPolicy = _BuildInHoverBehaviorPolicyBuilderCollection._defaultBuildInHoverBehaviorPolicyPlugins()
                ._hoverBehaviorPolicy(this, this._plotConfigOption.plugins, this._pluginCollection);

            // Runs last because the owner-side symbol provider reads _plotConfigOption.shapes,
            // which is set above.
            this._symbolDefinitionProviderList = this._createSymbolDefinitionProviderList();
        }

        public ILegendSymbolViewBuilder _legendSymbolViewBuilder { get; private set; }

        public ILegendAdopter _legendAdopter { get; private set; }

        /// <summary>
        /// Builds the providers in a fixed order: the plot's own provider (config shapes over
        /// combined definitions), then the owner's provider, then a provider of built-in
        /// definitions with no shapes.
        /// </summary>
        private List<ISymbolDefinitionProvider> _createSymbolDefinitionProviderList()
        {
            var symbolDefinitionProviderList = new List<ISymbolDefinitionProvider>();
            symbolDefinitionProviderList.push(this._ownerSymbolDefinitionProvider());

            symbolDefinitionProviderList.push(this._owner._getSymbolDefinitionProvider());

            // An empty plugin option list is passed, so the built-in symbol builders get only the
            // plugin collection.
            var configPluginOption = new List<IConfigPluginOption>();
            var defaultSymbolDefinitionProvider =
                new SymbolDefinitionProvider(null, _BuildinSymbolDefinitionBuilderCollection._defaultBuildinSymbolDefinitionBuilders()
                    ._symbolDefinitions(configPluginOption, this._pluginCollection), this._imageProvider);

            symbolDefinitionProviderList.push(defaultSymbolDefinitionProvider);

            return symbolDefinitionProviderList;
        }

        public IColorIterator _getColorIterator()
        {
            return this._colorIterator;
        }

        /// <summary>
        /// Built once with every style argument null, then the same instance is returned on each
        /// call.
        /// </summary>
        public IStyle _defaultStyle()
        {
            if (this._namedDefaultStyle == null)
            {
                this._namedDefaultStyle = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            }
            return this._namedDefaultStyle;
        }

        protected IColorIterator _createColorIterator(IPaletteColorProvider paletteColorProvider)
        {
            return paletteColorProvider != null ? new _ColorIterator(paletteColorProvider) : null;
        }

        /// <summary>
        /// A null palette and a palette with zero color options both yield null, so callers handle
        /// "no usable palette" one way.
        /// </summary>
        protected IPaletteColorProvider _createPaletteColorProvider(List<IPaletteItemOption> option)
        {
            if (option == null)
            {
                return null;
            }
            var paletteColorProvider = new _PaletteColorProvider(option);
            if (paletteColorProvider._colorOptions.Count <= 0)
            {
                return null;
            }
            return paletteColorProvider;
        }

        /// <summary>
        /// Returns a new provider only when the palette contributes value-bound colors; otherwise
        /// the parent is passed through unchanged.
        /// </summary>
        protected IValueColorProvider _createValueColorProvider(IValueColorProvider parentValueColorProvider, List<IPaletteItemOption> option)
        {
            if (option == null)
            {
                return parentValueColorProvider;
            }
            var valueColorProvider = new _ValueColorProvider(parentValueColorProvider, option);
            if (valueColorProvider._colorWithValueOptions.Count <= 0)
            {
                return parentValueColorProvider;
            }
            return valueColorProvider;
        }

        /// <summary>
        /// Null or empty overlay options give an empty list; options for which no builder returns a
        /// definition are dropped, and option order is kept.
        /// </summary>
        protected virtual List<IOverlayDefinition> _createOverlayDefinitions(List<IOverlayOption> overlayOptions, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            var definitions = new List<IOverlayDefinition>();
            if (overlayOptions == null || overlayOptions.Count == 0)
            {
                return definitions;
            }
            foreach (var overlay in overlayOptions)
            {
                var definition = _BuildInOverlayDefinitionBuilderCollection._builders()._overlayDefinition(this, overlay, pluginOptions, pluginCollection);
                if (definition != null)
                {
                    definitions.push(definition);
                }
            }
            return definitions;
        }

        /// <summary>
        /// Resolves at most one builder-made definition per scope. Each text option's scope is
        /// normalized: null or the chart scope becomes the data-point label scope. The builder's
        /// definition is kept only when its normalized scope equals the option's and that scope is
        /// not yet taken. Otherwise a data-point option gets a default data-point definition, and
        /// options with any other scope are dropped. Example: options with scope null and scope
        /// "x", where the builder returns nothing for "x", give one data-point definition only.
        /// </summary>
        protected virtual List<IDataLabelDefinition> _createDataLabelDefinitions(List<IPlotConfigTextOption> textOptions, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            var definitions = new List<IDataLabelDefinition>();

            // A null or empty list becomes one default option, so at least one data-point pass
            // runs.
            textOptions = textOptions != null && textOptions.Count > 0 ? textOptions : new List<IPlotConfigTextOption>() { new _PlotConfigTextOption() };

            // Scopes that have already received a definition, used to skip duplicates and to
            // decide the fallback below.
            var dataPointLabelScope = new List<string>();
            foreach (var textOption in textOptions)
            {
                if (textOption != null)
                {
                    // Normalized scope of the text option itself, before any builder is consulted.
                    var currentScope = textOption.scope != null && textOption.scope != _DataModel._chartScope ? textOption.scope : _OverlayDefinition._dataPointLabelScope;

                    var dataLabelDefinition = _BuildInDataLabelDefinitionBuilderCollection._builders()._findDataLabelDefinition(this, textOption, pluginOptions, pluginCollection);
                    var scope = dataLabelDefinition != null ? dataLabelDefinition._getDataLabelOption().scope : null;
                    // The builder's scope goes through the same normalization so the two can be
                    // compared.
                    scope = scope != null && scope != _DataModel._chartScope ? scope : _OverlayDefinition._dataPointLabelScope;

                    if (dataLabelDefinition != null && currentScope == scope && dataPointLabelScope.indexOf(scope) == -1)
                    {
                        definitions.push(dataLabelDefinition);
                        dataPointLabelScope.push(scope);
                    }
                    else if (currentScope == _OverlayDefinition._dataPointLabelScope)
                    {
                        var defaultDataPointLabelDefinition = this._createDefaultDataPointLabelDefinition(textOption);
                        definitions.push(defaultDataPointLabelDefinition);
                        dataPointLabelScope.push(currentScope);
                    }
                }
            }

            // always show the default data label.
            if (dataPointLabelScope.indexOf(_OverlayDefinition._dataPointLabelScope) == -1)
            {
                // Reached only when no option resolved to the data-point scope, e.g. every option
                // was null or named another scope; a lookup with an explicit data-point scope is
                // then tried.
                var defaultTextOption = new _PlotConfigTextOption();
                defaultTextOption.scope = _OverlayDefinition._dataPointLabelScope;
                IDataLabelDefinition defaultDataLabelDefinition = null;
                defaultDataLabelDefinition = _BuildInDataLabelDefinitionBuilderCollection._builders()._findDataLabelDefinition(this, defaultTextOption, pluginOptions, pluginCollection);

                // Here the builder's raw scope must equal the data-point scope exactly, without
                // normalization; if the builder returns nothing, no data-point definition is
                // added.
                if (defaultDataLabelDefinition != null && defaultTextOption.scope == defaultDataLabelDefinition._getDataLabelOption().scope
                    && dataPointLabelScope.indexOf(defaultDataLabelDefinition._getDataLabelOption().scope) == -1)
                {
                    definitions.push(defaultDataLabelDefinition);
                    dataPointLabelScope.push(defaultDataLabelDefinition._getDataLabelOption().scope);
                }
            }

            return definitions;
        }

        protected IDataLabelDefinition _createDefaultDataPointLabelDefinition(IPlotConfigTextOption option)
        {
            return new _DefaultDataPointLabelDefinition<IPlotDefinition>(this, option);
        }

        /// <summary>
        /// A null encodings option, or a subclass factory that returns null, falls back to the
        /// subclass's empty encodings.
        /// </summary>
        private TEncodingsDefinition _createGenericEncodingsDefinition(IPlotEncodingsOption encodingsOption)
        {
            if (encodingsOption == null)
            {
                return this._createEmptyEncodingsDefinition();
            }
            var encodingsDefinition = this._createEncodingsDefinition(encodingsOption);
            if (encodingsDefinition == null)
            {
                return this._createEmptyEncodingsDefinition();
            }
            return encodingsDefinition;
        }

        /// <summary>
        /// Built from _plotOption.encodings on first call and cached; later changes to the option
        /// are not picked up.
        /// </summary>
        public TEncodingsDefinition _getGenericEncodingsDefinition()
        {
            if (this._namedGenericEncodingsDefinition == null)
            {
                this._namedGenericEncodingsDefinition = this._createGenericEncodingsDefinition(this._plotOption.encodings);
            }
            return this._namedGenericEncodingsDefinition;
        }

        protected abstract TEncodingsDefinition _createEmptyEncodingsDefinition();

        protected abstract TEncodingsDefinition _createEncodingsDefinition(IPlotEncodingsOption option);

        public IPlotConfigOption _plotConfigOption { get; private set; }

        public IDataSchema _dataSchema { get; private set; }

        public IHoverBehaviorPolicy _hoverBehaviorPolicy { get; private set; }

        public ILayoutDefinition _getLayoutDefinition()
        {
            return this._owner;
        }

        /// <summary>
        /// Virtual; by default the type string from the plot option.
        /// </summary>
        public virtual string _getType()
        {
            return this._plotOption.type;
        }

        public IEncodingsDefinition _getEncodingsDefinition()
        {
            return this._getGenericEncodingsDefinition();
        }

        /// <summary>
        /// Built on first call from the config overlays and plugins, then cached.
        /// </summary>
        public List<IOverlayDefinition> _overlayDefinitions()
        {
            if (this._namedOverlayDefinitions == null)
            {
                this._namedOverlayDefinitions = this._createOverlayDefinitions(this._plotConfigOption.overlays, this._plotConfigOption.plugins, this._pluginCollection);
            }
            return this._namedOverlayDefinitions;
        }

        /// <summary>
        /// Built on first call from the config text options and plugins, then cached.
        /// </summary>
        public List<IDataLabelDefinition> _dataLabelDefinitions()
        {
            if (this._namedDataLabelDefinitions == null)
            {
                this._namedDataLabelDefinitions = this._createDataLabelDefinitions(this._plotConfigOption.text, this._plotConfigOption.plugins, this._pluginCollection);
            }
            return this._namedDataLabelDefinitions;
        }

        public List<ISymbolDefinitionProvider> _getSymbolDefinitionProviderList()
        {
            return this._symbolDefinitionProviderList;
        }

        /// <summary>
        /// Calls back in a fixed order: color, size, shape, background color and lightness
        /// encodings, then each overlay that implements ILegendOverlayDefinition. A color encoding
        /// of type _BuildInColorLegendDefinition is skipped, and null encodings are skipped.
        /// </summary>
        public void _traverseLegendDefinition(ITraverseDefinitionCallBack<ILegendDefinition> callback)
        {
            var colorEncodingOption = this._getGenericEncodingsDefinition()._getColorEncodingDefinition();
            if (colorEncodingOption != null && !(colorEncodingOption is _BuildInColorLegendDefinition))
            {
                callback(colorEncodingOption);
            }
            var sizeEncodingOption = this._getGenericEncodingsDefinition()._getSizeEncodingDefinition();
            if (sizeEncodingOption != null)
            {
                callback(sizeEncodingOption);
            }

            var shapeEncodingOption = this._getGenericEncodingsDefinition()._getShapeEncodingDefinition();
            if (shapeEncodingOption != null)
            {
                callback(shapeEncodingOption);
            }

            var backgroundEncodingOption = this._getGenericEncodingsDefinition()._getBackgroundColorEncodingDefinition();
            if (backgroundEncodingOption != null)
            {
                callback(backgroundEncodingOption);
            }

            var lightnessEncodingOption = this._getGenericEncodingsDefinition()._getLightnessEncodingDefinition();
            if (lightnessEncodingOption != null)
            {
                callback(lightnessEncodingOption);
            }

            foreach (var overlayDefinition in this._overlayDefinitions())
            {
                if (overlayDefinition is ILegendOverlayDefinition)
                {
                    var legendOverlayDefinition = overlayDefinition as ILegendOverlayDefinition;
                    callback(legendOverlayDefinition._overlayLegendDefinition);
                }
            }
        }

        /// <summary>
        /// Thin public entry points over the abstract factories that subclasses implement.
        /// </summary>
        public IPlotData _createData(IDataSource dataSource)
        {
            return this._createPlotData(dataSource);
        }

        public IPlotView _createView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            return this._createPlotView(ownerView, plotData);
        }

        protected abstract IPlotData _createPlotData(IDataSource dataSource);

        protected abstract IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData);

        public IPlotOption _plotOption { get; private set; }

        /// <summary>
        /// The only member with a public setter; it is not assigned anywhere in this class.
        /// </summary>
        public ICoordinateSystemDefinition coordinateSystemDefinition { get; set; }

        public List<IAxisOption> _axisOptions { get; private set; }

        public ILayoutListDefinition _pointLayoutListDefinition { get; private set; }

        public abstract string _getDataModelType();

        public abstract string _getCoordinateSystemType();

        public IValueColorProvider _valueColorProvider { get; private set; }

        /// <summary>
        /// Built once and cached; the constructor's call fills it. The definitions concatenate the
        /// owner's symbol definitions, the owner's data-bound symbol definitions and the built-in
        /// definitions, in that order, and are paired with this plot's config shapes or an empty
        /// list.
        /// </summary>
        private ISymbolDefinitionProvider _ownerSymbolDefinitionProvider()
        {
            if (this._namedSymbolDefinitionProvider == null)
            {
                var configPluginOption = new List<IConfigPluginOption>();
                var symbolDefinitionsFromConfig =_BuildinSymbolDefinitionBuilderCollection._defaultBuildinSymbolDefinitionBuilders()
                        ._symbolDefinitions(configPluginOption, _pluginCollection);
                var symbolDefinitions = _owner._getSymbolDefinitionProvider().symbolDefinitions.concat(
                    _owner._getSymbolDefinitionProvider().symbolWithDataDefinitions.asArray()).concat(symbolDefinitionsFromConfig);

                var shapes = this._plotConfigOption.shapes != null ? this._plotConfigOption.shapes : new List<ISymbolItemOption>();
                this._namedSymbolDefinitionProvider =
                    new SymbolDefinitionProvider(shapes, symbolDefinitions, this._imageProvider);
            }
            return this._namedSymbolDefinitionProvider;
        }

        /// <summary>
        /// These three accessors forward straight to the owning layout.
        /// </summary>
        public IConfigOption _getDvConfigOption()
        {
            return this._owner._getDvConfigOption();
        }

        public IPlotAreaOption _getPlotAreaOption()
        {
            return this._owner._getPlotAreaOption();
        }

        public ILegendOptionPickPolicy _getLegendOptionPickPolicy()
        {
            return this._owner._getLegendOptionPickPolicy();
        }

        /// <summary>
        /// Uses this plot's palette provider when one was created, otherwise the owner's.
        /// </summary>
        public IPaletteColorProvider _getPaletteColorProvider()
        {
            return this._paletteColorProvider != null ? this._paletteColorProvider : this._owner._getPaletteColorProvider();
        }
    }
}
