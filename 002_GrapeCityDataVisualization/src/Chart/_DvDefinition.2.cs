/*
 * Holds the top-level options of one visualization and hands out the shared services its views
 * use. The constructor fills a missing config or plot list with empty defaults and picks the
 * built-in image info builder when none is given. It also creates one async resource pool, which
 * the image provider shares. The palette color, value color and symbol providers are each built on
 * first request and cached afterwards. Both color providers use the configured palette, or a
 * default palette built from the standard colors. `_createView` uses the supplied callback if
 * there is one, otherwise a plain `_DvView`.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DvDefinition : IDvDefinition, IDefinition, IWithPaletteColorProvider, IWithValueColorProvider, IWithSymbolDefinitionProvider
    {
        public IConfigOption _dvConfigOption { get; private set; }

        public List<IPlotOption> _plotOptions { get; private set; }

        private IAsyncResourcePool _AsyncResourcePool;

        private readonly IDataSourceDictionary _dataSources;
        public IAsyncResourcePool _asyncResourcePool
        {
            get => _AsyncResourcePool;
            private set => _AsyncResourcePool = value;
        }

        private PluginCollection _PluginCollection;
        private IImageProvider _ImageProvider;
        private ISymbolDefinitionProvider _symbolDefinitionProvider = null;
        private IPaletteColorProvider _paletteColorProvider = null;
        private IValueColorProvider _valueColorProvider = null;
        /// <summary>
        /// Cache for the default palette, so both color providers share one list when no palette is
        /// configured.
        /// </summary>
        private List<IPaletteItemOption> _defaultPaletteItemOptions = null;
        /// <summary>
        /// Optional; when set, it replaces default view creation entirely.
        /// </summary>
        protected readonly IDvViewBuilderCallback<IDvDefinition> _dvViewBuilderCallback;

        public _DvDefinition(IDvOption dvOption, IDataSourceDictionary dataSources, PluginCollection pluginCollection, 
            IImageInfoBuilder imageInfoBuilder,
            IDvViewBuilderCallback<IDvDefinition> dvViewBuilderCallback)
        {
            // A null config becomes an empty config built from no JSON, so later reads of palette
            // and shapes never dereference a null `_dvConfigOption`.
            _dvConfigOption = dvOption.config?? new _ConfigOption(default(JsonElement?), default(bool?));
            _plotOptions = dvOption.plots?? new List<IPlotOption>();
            _dataSources = dataSources;
            _pluginCollection = pluginCollection;
            _dvViewBuilderCallback = dvViewBuilderCallback;
            var imageInfoBuilder0 = imageInfoBuilder != null ? imageInfoBuilder : _ImageInfoBuilder._imageInfoBuilder;
            // The pool must exist before the image provider, which is given this same pool.
            _asyncResourcePool = _createAsyncResourcePool();
            _imageProvider = _createImageProvider(imageInfoBuilder0, _asyncResourcePool);
        }

        private IImageProvider _createImageProvider(IImageInfoBuilder imageInfoBuilder, IAsyncResourcePool asyncResourcePool)
        {
            var imageProvider = new _ImageProvider(imageInfoBuilder, asyncResourcePool);
            return imageProvider;
        }

        private IAsyncResourcePool _createAsyncResourcePool()
        {
            return new _BuildInAsyncResourcePool();
        }

        private ISymbolDefinitionProvider _createSymbolDefinitionProvider(PluginCollection pluginCollection)
        {
            var options = new List<IConfigPluginOption>();
            // A fresh, empty option list is passed here, so only the plugin collection feeds the
            // symbol definition builders.
            var symbolDefinitions = _BuildinSymbolDefinitionBuilderCollection._defaultBuildinSymbolDefinitionBuilders()._symbolDefinitions(options, pluginCollection);
            // Null shapes become an empty list; `_imageProvider` is already set by the
            // constructor, so symbols can resolve images.
            var symbolDefinitionProvider = new SymbolDefinitionProvider(_dvConfigOption.shapes != null ? _dvConfigOption.shapes : new List<ISymbolItemOption>(), symbolDefinitions, _imageProvider);
            return symbolDefinitionProvider;
        }

        private IPaletteColorProvider _createPaletteColorProvider(List<IPaletteItemOption> paletteItemOptions) {
            var theme = new _PaletteColorProvider(paletteItemOptions);
            return theme;
        }

        private IValueColorProvider _createValueColorProvider(List<IPaletteItemOption> paletteItemOptions) {
            var theme = new _ValueColorProvider(null, paletteItemOptions);
            return theme;
        }

        private List<IPaletteItemOption> _getDefaultPaletteItemOptions()
        {
            if(_defaultPaletteItemOptions == null)
            {
                _defaultPaletteItemOptions = _createPaletteItemOptions();
            }
            return _defaultPaletteItemOptions;
        }

        /// <summary>
        /// Each standard color becomes a palette item of type Map with no data, in the order the
        /// utility returns the colors.
        /// </summary>
        private List<IPaletteItemOption> _createPaletteItemOptions()
        {
            var colors = PaletteColorUtility.getPaletteColors(PaletteColorUtility.StandardColor);
            List<IPaletteItemOption> vColors = new List<IPaletteItemOption>();
            foreach (var color in colors)
            {
                IPaletteItemOption option = new _PaletteItemOption(default(JsonElement?),default(bool?));
                option.type = PaletteItemType.Map;
                option.color = new _CssColorOption(default(JsonElement?), default(bool?), color);
                option.data = null;
                vColors.push(option);
            }
            return vColors;
        }

        public IDvView _createView()
        {
            if(_dvViewBuilderCallback != null)
            {
                // The callback's result is returned as is, even if it is null.
                return _dvViewBuilderCallback.Invoke(this);
            }
            IDvView view = new _DvView(this, null, null);
            return view;
        }

        /// <summary>
        /// Looks up the data source by name and returns its schema, with no null check on the
        /// lookup result.
        /// </summary>
        public IDataSchema _findDataSchema(string name)
        {
            return _dataSources._getDataSource(name)._schema;
        }

        public PluginCollection _pluginCollection
        {
            get => _PluginCollection;
            private set => _PluginCollection = value;
        }

        public IImageProvider _imageProvider
        {
            get => _ImageProvider;
            private set => _ImageProvider = value;
        }

        /// <summary>
        /// The provider is created once; changing the palette later does not affect a provider
        /// already cached.
        /// </summary>
        public IPaletteColorProvider _getPaletteColorProvider()
        {
            if(_paletteColorProvider == null)
            {
                // A configured palette takes priority over the default standard colors.
                var actual_palette = _dvConfigOption.palette != null ? _dvConfigOption.palette : _getDefaultPaletteItemOptions();
                _paletteColorProvider = _createPaletteColorProvider(actual_palette);
            }
            return _paletteColorProvider;
        }

        public IValueColorProvider _getValueColorProvider()
        {
            if(_valueColorProvider == null)
            {
                // Uses the same palette choice as the palette color provider; the first
                // constructor argument of `_ValueColorProvider` is always null here.
                var actual_palette = _dvConfigOption.palette != null ? _dvConfigOption.palette : _getDefaultPaletteItemOptions();
                _valueColorProvider = _createValueColorProvider(actual_palette);
            }
            return _valueColorProvider;
        }

        public ISymbolDefinitionProvider _getSymbolDefinitionProvider()
        {
            // Built on first request, from the plugin collection stored by the constructor.
            if(_symbolDefinitionProvider == null)
            {
                _symbolDefinitionProvider = _createSymbolDefinitionProvider(_pluginCollection);
            }
            return _symbolDefinitionProvider;
        }
    }
}
