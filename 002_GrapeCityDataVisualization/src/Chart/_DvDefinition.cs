/*
 * Holds the options, data sources and plugins for one visualization, and hands out the shared
 * services that views built from it need. The constructor fills in defaults for missing config and
 * plots, then creates the async resource pool and the image provider that depends on it. The
 * tooltip definition, palette color provider, value color provider and symbol definition provider
 * are each built on first request and cached, so later calls return the same object. When the
 * config has no palette, both color providers use one default palette that is built once from the
 * library's default palette colors. _createView passes this definition to the view-builder
 * callback supplied at construction.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// Represents a dv definition.
    /// </summary>
    public class _DvDefinition : IDvDefinition, IDefinition, IWithPluginObjectBuilder, IWithTooltipDefinition, IWithPaletteColorProvider, IWithValueColorProvider, IWithSymbolDefinitionProvider
    {
        // fields
        readonly IDataSourceDictionary _dataSources;
        /// <summary>
        /// These four fields, together with _tooltipDefinition, stay null until their getter first
        /// runs. After that they are never reset, so config changes made after the first call are
        /// not picked up.
        /// </summary>
        ISymbolDefinitionProvider _symbolDefinitionProvider;
        IPaletteColorProvider _paletteColorProvider;
        IValueColorProvider _valueColorProvider;
        /// <summary>
        /// Cached so that the palette color provider and the value color provider receive the same
        /// list instance.
        /// </summary>
        List<IPaletteItemOption> _defaultPalette;
        protected readonly IDvViewBuilderCallback<IDvDefinition> _dvViewBuilderCallback;
        ITooltipDefinition _tooltipDefinition;
        IPluginObjectBuilder _pluginObjectBuilderValue;
        #region "_source constructor"
        [System.Diagnostics.CodeAnalysis.SuppressMessage(@"", @"IDE0060")]
        public _DvDefinition(IDvOption dvOption, IDataSourceDictionary dataSources, PluginCollection pluginCollection, IPluginObjectBuilder pluginObjectBuilder, IImageInfoBuilder imageInfoBuilder, IDvViewBuilderCallback<IDvDefinition> dvViewBuilderCallback) { //constructor
            // A null config is replaced by an empty _ConfigOption, so later reads of palette,
            // shapes and plugins can go through _dvConfigOption without a null check on it.
            this._dvConfigOption = dvOption.config ?? new _ConfigOption();
            this._plotOptions = dvOption.plots != null ? dvOption.plots : new List<IPlotOption>();
            this._dvViewBuilderCallback = dvViewBuilderCallback;
            this._pluginCollection = pluginCollection;
            this._pluginObjectBuilder = pluginObjectBuilder;
            this._dataSources = dataSources;
            // When no image info builder is passed in, the shared static
            // _ImageInfoBuilder._imageInfoBuilder is used.
            var builder = imageInfoBuilder != null ? imageInfoBuilder : _ImageInfoBuilder._imageInfoBuilder;
            // The pool must be created before the image provider, because the provider receives it
            // on the next line.
            this._asyncResourcePool = this.createAsyncResourcePool();
            this._imageProvider = this.createImageProvider(builder, this._asyncResourcePool);
        }
        #endregion
        // properties
        public IPluginObjectBuilder _pluginObjectBuilder {
            get {
                return this._pluginObjectBuilderValue;
            }
            private set {
                this._pluginObjectBuilderValue = value;
            }
        }
        // method implementations
        #region "_source _getTooltipDefinition_IWithTooltipDefinition"
        public ITooltipDefinition _getTooltipDefinition() {
            if (this._tooltipDefinition == null) {
                // The tooltip definition is looked up among the built-in tooltip builders using
                // the config's plugin options.
                this._tooltipDefinition = _BuildInTooltipDefinitionBuilderCollection._buildInTooltipDefinitionBuilders()._findTooltipDefinition(this._dvConfigOption.plugins, this._pluginCollection);
            }
            return this._tooltipDefinition;
        }
        #endregion // _IWithTooltipDefinition._getTooltipDefinition
        IImageProvider createImageProvider(IImageInfoBuilder imageInfoBuilder, IAsyncResourcePool asyncResourcePool) { // method
            return new _ImageProvider(imageInfoBuilder, asyncResourcePool);
        } // createImageProvider
        IAsyncResourcePool createAsyncResourcePool() { // method
            return new _BuildInAsyncResourcePool();
        } // createAsyncResourcePool
        ISymbolDefinitionProvider createSymbolDefinitionProvider(PluginCollection pluginCollection) { // method
            var plugins = new List<IConfigPluginOption>();
            // An empty plugin option list is passed here, so the config's plugin options play no
            // part in choosing the symbol definitions; only the plugin collection is supplied.
            var symbolDefinitions = _BuildinSymbolDefinitionBuilderCollection._defaultBuildinSymbolDefinitionBuilders()._symbolDefinitions(plugins, pluginCollection);
            // A missing shapes list becomes an empty list. The provider also receives the image
            // provider, which the constructor has already set by the time this runs.
            return new _SymbolDefinitionProvider(this._dvConfigOption.shapes != null ? this._dvConfigOption.shapes : new List<ISymbolItemOption>(), symbolDefinitions, this._imageProvider);
        } // createSymbolDefinitionProvider
        IPaletteColorProvider createPaletteColorProvider(List<IPaletteItemOption> palette) { // method
            return new _PaletteColorProvider(palette);
        } // createPaletteColorProvider
        IValueColorProvider createValueColorProvider(List<IPaletteItemOption> palette) { // method
            return new _ValueColorProvider(null, palette);
        } // createValueColorProvider
        List<IPaletteItemOption> getDefaultPalette() { // method
            if (this._defaultPalette == null) {
                this._defaultPalette = this.buildDefaultPalette();
            }
            return this._defaultPalette;
        } // getDefaultPalette
        List<IPaletteItemOption> buildDefaultPalette() { // method
            // The default palette is taken from PaletteColorUtility under its DefaultPaletteName.
            var palette2 = PaletteColorUtility.getPaletteColors(PaletteColorUtility.DefaultPaletteName);
            var palette = new List<IPaletteItemOption>();
            foreach (var i in palette2) {
                // Each default color becomes an Index-type palette item with no data, keeping the
                // order of the source colors. For example, three default colors give items in
                // positions 0, 1 and 2.
                palette.push(new _PaletteItemOption {
                    type = PaletteItemType.Index, color = new _CssColorOption(null, null, i), data = null
                });
            }
            return palette;
        } // buildDefaultPalette
        #region "_source _IDvDefinition"
        public IConfigOption _dvConfigOption { // property
            get;
            private set;
        } // _dvConfigOption

        public List<IPlotOption> _plotOptions { // property
            get;
            private set;
        } // _plotOptions

        public IAsyncResourcePool _asyncResourcePool { // property
            get;
            private set;
        } // _asyncResourcePool

        public IDvView _createView() {
            // The view is built by the callback supplied at construction. With a null callback
            // this call would throw.
            return this._dvViewBuilderCallback.Invoke(this);
        }

        public IDataSchema _findDataSchema(string name) {
            // The schema comes straight from the named data source. Nothing here checks whether
            // that source exists.
            return _dataSources._getDataSource(name)._schema;
        }
        #endregion // IDvDefinition
        #region "_source _IDvHost_internal"
        public PluginCollection _pluginCollection { // property
            get;
            private set;
        } // _pluginCollection

        public IImageProvider _imageProvider { // property
            get;
            private set;
        } // _imageProvider
        #endregion // _IDvHost_internal
        #region "_IWithPaletteColorProvider"
        #region "_source _getPaletteColorProvider_IWithPaletteColorProvider"
        public IPaletteColorProvider _getPaletteColorProvider() {
            if (this._paletteColorProvider == null) {
                // An explicit config palette takes precedence. The default palette is built only
                // when this fallback is actually reached.
                var palette = this._dvConfigOption.palette != null ? this._dvConfigOption.palette : this.getDefaultPalette();
                this._paletteColorProvider = this.createPaletteColorProvider(palette);
            }
            return this._paletteColorProvider;
        }
        #endregion // _IWithPaletteColorProvider._getPaletteColorProvider
        #endregion
        #region "_IWithValueColorProvider"
        #region "_source _getValueColorProvider_IWithValueColorProvider"
        public IValueColorProvider _getValueColorProvider() {
            if (this._valueColorProvider == null) {
                // This uses the same palette choice as _getPaletteColorProvider, so both providers
                // share the config palette or the one cached default list.
                var palette = this._dvConfigOption.palette != null ? this._dvConfigOption.palette : this.getDefaultPalette();
                this._valueColorProvider = this.createValueColorProvider(palette);
            }
            return this._valueColorProvider;
        }
        #endregion // _IWithValueColorProvider._getValueColorProvider
        #endregion
        #region "_IWithSymbolDefinitionProvider"
        #region "_source _getSymbolDefinitionProvider_IWithSymbolDefinitionProvider"
        public ISymbolDefinitionProvider _getSymbolDefinitionProvider() {
            if (this._symbolDefinitionProvider == null) {
                // The provider is created from the plugin collection stored at construction.
                this._symbolDefinitionProvider = this.createSymbolDefinitionProvider(_pluginCollection);
            }
            return this._symbolDefinitionProvider;
        }
        #endregion // _IWithSymbolDefinitionProvider._getSymbolDefinitionProvider
        #endregion
    }
} // _namespace GrapeCity.DataVisualization.Chart
