/*
 * Builds the shared part of a chart plot definition from a plot option and a data schema: colour
 * providers, legend builder and adopter, point layouts, hover policy, symbol providers, encodings,
 * overlays and data labels. The constructor resolves these in a fixed order; the colour iterator
 * needs the palette provider made just before it, and the symbol list needs the config option.
 * Encodings, overlays and data labels are built on first request and then cached in fields. Many
 * getters prefer this plot's own setting and otherwise return the owning layout's, while data and
 * view creation are left to subclasses.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// TOwner is the layout that holds this plot and supplies fallbacks. TEncodingsDefinition is
    /// the typed encodings result that subclasses create.
    /// </summary>
    public abstract class _BasePlotDefinition<TOwner, TEncodingsDefinition> : _BaseDefinition<TOwner>, IPlotDefinition, IDefinition, IWithPluginObjectBuilder, IWithDvConfigOption, IWithPlotAreaOption, IWithTooltipDefinition, IWithLegendOptionPicker, IWithPaletteColorProvider, IWithEncodingsDefinition<TEncodingsDefinition>
        where TOwner : class, ILayoutDefinition
        where TEncodingsDefinition : class, IEncodingsDefinition
    {
        /// <summary>
        /// Stays null until _getGenericEncodingsDefinition first runs; after that it is reused.
        /// </summary>
        TEncodingsDefinition _encodingsDefinition;
        /// <summary>
        /// Null when this plot's palette is missing or yields no colours; _getPaletteColorProvider
        /// then returns the owner's provider instead.
        /// </summary>
        IPaletteColorProvider _paletteColorProvider;
        public ICoordinateSystemDefinition coordinateSystemDefinition { get; set; }
        List<IOverlayDefinition> _overlayDefinitionList;
        List<IDataLabelDefinition> _dataLabelDefinitionList;
        ISymbolDefinitionProvider _symbolDefinitionProvider;
        /// <summary>
        /// Holds three providers in a fixed order: this plot's own, the owner's, and one with only
        /// built-in definitions.
        /// </summary>
        List<ISymbolDefinitionProvider> _symbolDefinitionProviderList;
        IStyle _style;
        /// <summary>
        /// Built only from this plot's own palette provider, not the owner's fallback, so it is
        /// null whenever _paletteColorProvider is null.
        /// </summary>
        IColorIterator _colorIterator;
        public ILegendSymbolViewBuilder _legendSymbolViewBuilder { get; private set; }
        public ILegendAdopter _legendAdopter { get; private set; }

        /// <summary>
        /// Later steps read fields set by earlier ones, so reordering these statements can leave a
        /// dependency null.
        /// </summary>
        public _BasePlotDefinition(TOwner owner, IDataSchema schema, IPlotOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder, ILegendAdopter legendAdopter) : base(owner)
        {
            // Starts empty and is not filled in this constructor.
            _axisOptions = new List<IAxisOption>();
            _dataSchema = schema;
            _plotOption = option;
            // A missing config is replaced by a new default object, so later reads of palette,
            // plugins, overlays, text and shapes always have an object to read from.
            var config = option.config ?? new _PlotConfigOption();
            _plotConfigOption = config;
            _paletteColorProvider = _createPaletteColorProvider(config.palette);
            // Keeps the owner's value colour provider unless this palette yields at least one
            // value-bound colour.
            _valueColorProvider = _createValueColorProvider(owner._getValueColorProvider(), config.palette);
            // Uses a default builder when the caller passes null.
            _legendSymbolViewBuilder = legendSymbolViewBuilder ?? new _LegendSymbolViewBuilder(false, true);
            // The built-in adopter found from the plot-area plugins takes priority. The adopter
            // passed in is used only when that lookup returns null.
            _legendAdopter = _BuildInLegendAdopterBuilderCollection._defaultBuilders()._legendAdopters(this, owner._getPlotAreaOption().plugins, owner._pluginCollection) ?? legendAdopter;
            // Point layouts are optional. When present, missing axes or plots become empty lists,
            // so the nested layout definition never receives a null list.
            if (option.points != null)
            {
                var pointsOption = option.points.config;
                var axesOptions = (pointsOption != null && pointsOption.axes != null) ? pointsOption.axes : new List<IAxisOption>();
                var plotOptions = (option.points.plots != null) ? option.points.plots : new List<IPlotOption>();
                _pointLayoutListDefinition = new _PointLayoutListDefinition(owner, plotOptions, axesOptions);
            }
            // Must run after _paletteColorProvider is assigned above.
            this._colorIterator = _createColorIterator(_paletteColorProvider);
            _hoverBehaviorPolicy = _BuildInHoverBehaviorPolicyBuilderCollection._defaultBuildInHoverBehaviorPolicyPlugins()._hoverBehaviorPolicy(this, _plotConfigOption.plugins, _pluginCollection);
            // Runs last because it reads _plotConfigOption through _buildSymbolDefinitionProvider.
            this._symbolDefinitionProviderList = _buildSymbolDefinitionList();
        }

        public ITooltipDefinition _getTooltipDefinition()
        {
            return _owner._getTooltipDefinition();
        }

        /// <summary>
        /// The list is built once by the constructor and returned unchanged by
        /// _getSymbolDefinitionProviderList.
        /// </summary>
        List<ISymbolDefinitionProvider> _buildSymbolDefinitionList()
        {
            var list = new List<ISymbolDefinitionProvider>();
            list.push(this._buildSymbolDefinitionProvider());
            list.push(_owner._getSymbolDefinitionProvider());
            // An empty plugin list is passed, so the built-in builders see only the plugin
            // collection, not this plot's config plugins.
            var pluginOptions = new List<IConfigPluginOption>();
            var symbolDefinitions = _BuildinSymbolDefinitionBuilderCollection._defaultBuildinSymbolDefinitionBuilders()._symbolDefinitions(pluginOptions, _pluginCollection);
            // No symbol items are given, so this provider carries only the built-in definitions.
            ISymbolDefinitionProvider provider1 = new _SymbolDefinitionProvider(null, symbolDefinitions, _imageProvider);
            list.push(provider1);
            return list;
        }

        public IColorIterator _getColorIterator()
        {
            return _colorIterator;
        }

        /// <summary>
        /// Builds the default style on first call and returns the same instance afterwards.
        /// </summary>
        public IStyle _defaultStyle()
        {
            if (this._style == null)
            {
                this._style = _StyleUtility._buildStyle();
            }
            return this._style;
        }

        protected IColorIterator _createColorIterator(IPaletteColorProvider paletteColorProvider)
        {
            return paletteColorProvider != null ? new _ColorIterator(paletteColorProvider) : null;
        }

        /// <summary>
        /// A palette that yields zero colour options counts as no palette, so the null result lets
        /// the owner's provider take over.
        /// </summary>
        protected IPaletteColorProvider _createPaletteColorProvider(List<IPaletteItemOption> option)
        {
            if (option != null)
            {
                var provider = new _PaletteColorProvider(option);
                if (provider._colorOptions.Count > 0)
                {
                    return provider;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the new provider only when it has value-bound colours; otherwise it returns the
        /// parent provider passed in, which may itself be null.
        /// </summary>
        protected IValueColorProvider _createValueColorProvider(IValueColorProvider parentValueColorProvider, List<IPaletteItemOption> option)
        {
            if (option != null)
            {
                var provider = new _ValueColorProvider(parentValueColorProvider, option);
                if (provider._colorWithValueOptions.Count > 0)
                {
                    return provider;
                }
            }
            return parentValueColorProvider;
        }

        /// <summary>
        /// Each option that resolves to a definition is overwritten in place by that definition's
        /// own option. The list passed in here is the config's overlays list, so the config itself
        /// is changed; options that resolve to null stay as they were and get no definition.
        /// </summary>
        protected virtual List<IOverlayDefinition> _createOverlayDefinitions(List<IOverlayOption> overlayOptions, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            var overlays = new List<IOverlayDefinition>();
            if (overlayOptions == null || overlayOptions.Count == 0)
            {
                return overlays;
            }

            // An index loop is used because the element at i is replaced through set.
            for (var i = 0; i < overlayOptions.Count; i++)
            {
                var originOption = (IOverlayOption)overlayOptions.get(i);
                var overlayDefinition = _BuildInOverlayDefinitionBuilderCollection._builders()._overlayDefinition(this, originOption, pluginOptions, pluginCollection);
                if (overlayDefinition != null)
                {
                    overlays.push(overlayDefinition);
                    overlayOptions.set(i, overlayDefinition._getOverlayOption());
                }
            }
            return overlays;
        }

        protected virtual List<IDataLabelDefinition> _createDataLabelDefinitions(List<IPlotConfigTextOption> textOptions, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            var texts = new List<IDataLabelDefinition>();
            // A null or empty list is treated as one default text option, so data-point labels are
            // still created.
            textOptions = textOptions != null && textOptions.Count > 0 ? textOptions : new List<IPlotConfigTextOption>() { new _PlotConfigTextOption() };
            var scopes = new List<string>();
            foreach (var text in textOptions)
            {
                if (text != null)
                {
                    // A null scope is normalised to "@data".
                    var scope = (text.scope != null && text.scope != "@data") ? text.scope : "@data";
                    var dataLabelDefinition = _BuildInDataLabelDefinitionBuilderCollection._builders()._findDataLabelDefinition(this, text, pluginOptions, pluginCollection);
                    var scopeOfDataLabelDefinition = dataLabelDefinition?._getDataLabelOption().scope;
                    // The definition's scope is normalised the same way, so a null scope from
                    // either side compares equal to "@data".
                    if (scopeOfDataLabelDefinition == null || scopeOfDataLabelDefinition == "@data")
                    {
                        scopeOfDataLabelDefinition = "@data";
                    }
                    // Example: two texts, one with a null scope and one with "@data", where the
                    // builder returns "@data" definitions. The first text passes here. The second
                    // fails because "@data" is already in scopes, so it falls through and gets a
                    // default data-point label, and the result has two entries.
                    if (dataLabelDefinition != null && scope == scopeOfDataLabelDefinition && scopes.indexOf(scopeOfDataLabelDefinition) == -1)
                    {
                        texts.push(dataLabelDefinition);
                        scopes.push(scopeOfDataLabelDefinition);
                        continue;
                    }
                    // Non-data texts that fail the check above are dropped. Data texts always end
                    // up with some definition.
                    if (scope == "@data")
                    {
                        var dataPointLabelDefinition = _createDefaultDataPointLabelDefinition(text);
                        texts.push(dataPointLabelDefinition);
                        scopes.push(scope);
                    }
                }
                
            }
            // Reached without a data label when, for example, every text option is null or has a
            // non-data scope. A fresh default option is then offered to the builders.
            if (scopes.indexOf("@data") == -1)
            {
                var defaultOption = new _PlotConfigTextOption();
                defaultOption.scope = "@data";
                var defaultDataLabelDefinition = _BuildInDataLabelDefinitionBuilderCollection._builders()._findDataLabelDefinition(this, defaultOption, pluginOptions, pluginCollection);
                // The null-conditional makes the equality false when the builder returns null,
                // which short-circuits before the unguarded calls. A definition whose scope is
                // null is also rejected here, because the comparison is not normalised.
                if (defaultOption.scope == defaultDataLabelDefinition?._getDataLabelOption().scope && scopes.indexOf(defaultDataLabelDefinition._getDataLabelOption().scope) == -1)
                {
                    texts.push(defaultDataLabelDefinition);
                    scopes.push(defaultDataLabelDefinition._getDataLabelOption().scope);
                }
            }

            return texts;
        }

        protected IDataLabelDefinition _createDefaultDataPointLabelDefinition(IPlotConfigTextOption option)
        {
            return new _DefaultDataPointLabelDefinition(this, option);
        }

        /// <summary>
        /// A null option, or a null result from the subclass, both fall back to the subclass's
        /// empty encodings definition.
        /// </summary>
        TEncodingsDefinition _createEncodingsDefinition1(IPlotEncodingsOption encodingsOption)
        {
            if (encodingsOption == null) {
                return _createEmptyEncodingsDefinition();
            }
            var definition = _createEncodingsDefinition(encodingsOption);
            if (definition == null) {
                return _createEmptyEncodingsDefinition();
            }
            return definition;
        }

        /// <summary>
        /// Creates the encodings from _plotOption.encodings on first call and caches them.
        /// </summary>
        public TEncodingsDefinition _getGenericEncodingsDefinition()
        {
            if (this._encodingsDefinition == null)
            {
                _encodingsDefinition = _createEncodingsDefinition1(_plotOption.encodings);
            }
            return _encodingsDefinition;
        }

        public IEncodingsDefinition _getEncodingsDefinition()
        {
            return (IEncodingsDefinition)this._getGenericEncodingsDefinition();
        }

        public IPlotConfigOption _plotConfigOption { get; private set; }
        public IDataSchema _dataSchema { get; private set; }

        public IHoverBehaviorPolicy _hoverBehaviorPolicy { get; private set; }

        public ILayoutDefinition _getLayoutDefinition()
        {
            return _owner;
        }

        public virtual string _getType()
        {
            return _plotOption.type;
        }

        public string _getName()
        {
            return _plotOption.name;
        }

        /// <summary>
        /// Built on first call; building also rewrites the config's overlay options as described in
        /// _createOverlayDefinitions.
        /// </summary>
        public List<IOverlayDefinition> _overlayDefinitions()
        {
            if (this._overlayDefinitionList == null)
            {
                _overlayDefinitionList = _createOverlayDefinitions(_plotConfigOption.overlays, _plotConfigOption.plugins, _pluginCollection);
            }
            return this._overlayDefinitionList;
        }

        /// <summary>
        /// Built on first call from the config's text options and plugins, then cached.
        /// </summary>
        public List<IDataLabelDefinition> _dataLabelDefinitions()
        {
            if (this._dataLabelDefinitionList == null)
            {
                _dataLabelDefinitionList = _createDataLabelDefinitions(this._plotConfigOption.text, this._plotConfigOption.plugins, this._pluginCollection);
            }
            return this._dataLabelDefinitionList;
        }

        public List<ISymbolDefinitionProvider> _getSymbolDefinitionProviderList()
        {
            return this._symbolDefinitionProviderList;
        }

        /// <summary>
        /// Calls back in a fixed order: colour, size, shape, background colour, lightness, then
        /// each overlay that implements ILegendOverlayDefinition. Null encodings are skipped.
        /// </summary>
        public void _traverseLegendDefinition(ITraverseDefinitionCallBack<ILegendDefinition> callback)
        {
            var encodingDefinition = this._getGenericEncodingsDefinition()._getColorEncodingDefinition();
            if (encodingDefinition != null)
            {
                // A colour encoding of the built-in colour legend type is not reported here.
                if (encodingDefinition is _BuildInColorLegendDefinition == false)
                {
                    callback((IEncodingLegendDefinition)encodingDefinition);
                }
            }

            var sizeEncodingDefintion = this._getGenericEncodingsDefinition()._getSizeEncodingDefinition();
            if (sizeEncodingDefintion != null)
            {
                callback((IEncodingLegendDefinition)sizeEncodingDefintion);
            }

            var shapeEncodingDefinition = this._getGenericEncodingsDefinition()._getShapeEncodingDefinition();
            if (shapeEncodingDefinition != null)
            {
                callback((IEncodingLegendDefinition)shapeEncodingDefinition);
            }

            var backgroundEncodingDefinition = this._getGenericEncodingsDefinition()._getBackgroundColorEncodingDefinition();
            if (backgroundEncodingDefinition != null)
            {
                callback((IEncodingLegendDefinition)backgroundEncodingDefinition);
            }

            var lightnessEncodingDefinition = this._getGenericEncodingsDefinition()._getLightnessEncodingDefinition();
            if(lightnessEncodingDefinition != null)
            {
                callback((IEncodingLegendDefinition)lightnessEncodingDefinition);
            }

            // Calling this also triggers the lazy overlay build if it has not run yet.
            foreach (var overlay in this._overlayDefinitions())
            {
                if (overlay is ILegendOverlayDefinition legendOverlay)
                {
                    callback(legendOverlay._overlayLegendDefinition);
                }
            }
        }

        /// <summary>
        /// Public entry point that forwards to the subclass's data factory.
        /// </summary>
        public IPlotData _createData(IDataSource dataSource)
        {
            return _createPlotData(dataSource);
        }

        /// <summary>
        /// Public entry point that forwards to the subclass's view factory.
        /// </summary>
        public IPlotView _createView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            return _createPlotView(ownerView, plotData);
        }

        protected abstract TEncodingsDefinition _createEmptyEncodingsDefinition();

        protected abstract TEncodingsDefinition _createEncodingsDefinition(IPlotEncodingsOption option);

        public abstract string _getDataModelType();

        protected abstract IPlotData _createPlotData(IDataSource dataSource);

        protected abstract IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData);

        public abstract string _getCoordinateSystemType(); 

        public IPlotOption _plotOption { get; private set; }

        public List<IAxisOption> _axisOptions { get; private set; }

        public ILayoutListDefinition _pointLayoutListDefinition { get; private set; }

        public IValueColorProvider _valueColorProvider { get; private set; }

        /// <summary>
        /// Built once and cached. It joins the owner's symbol definitions, the owner's data-bound
        /// symbol definitions and the built-in ones, in that order, and uses the config's shapes as
        /// its symbol items.
        /// </summary>
        ISymbolDefinitionProvider _buildSymbolDefinitionProvider()
        {

            if (this._symbolDefinitionProvider == null)
            {
                var pluginOptions = new List<IConfigPluginOption>();
                var symbolDefinitions = _BuildinSymbolDefinitionBuilderCollection._defaultBuildinSymbolDefinitionBuilders()._symbolDefinitions(pluginOptions, _pluginCollection);
                var allSymbolDefinitions = ArrayExtension.concat(_owner._getSymbolDefinitionProvider().symbolDefinitions, ArrayExtension.asArray<ISymbolDefinition>(_owner._getSymbolDefinitionProvider().symbolWithDataDefinitions));
                allSymbolDefinitions = ArrayExtension.concat(allSymbolDefinitions, symbolDefinitions);
                // Missing shapes become an empty list, so the provider always receives a list.
                var imageSammbols =  _plotConfigOption.shapes != null ? _plotConfigOption.shapes : new List<ISymbolItemOption>();
                this._symbolDefinitionProvider = new _SymbolDefinitionProvider(imageSammbols, allSymbolDefinitions, _imageProvider);
            }
            return this._symbolDefinitionProvider;
        }

        public IConfigOption _getDvConfigOption()
        {
            return _owner._getDvConfigOption();
        }

        public IPlotAreaOption _getPlotAreaOption()
        {
            return _owner._getPlotAreaOption();
        }

        public ILegendOptionPickPolicy _getLegendOptionPickPolicy()
        {
            return _owner._getLegendOptionPickPolicy();
        }

        public IPaletteColorProvider _getPaletteColorProvider()
        {
            // This plot's own palette is preferred; the owner's is used only when
            // _createPaletteColorProvider returned null.
            return _paletteColorProvider != null ? _paletteColorProvider : _owner._getPaletteColorProvider();
        }
    }
}
