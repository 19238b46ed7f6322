/*
 * Builds a chart from an option object, lays it out and draws it through a render engine, and
 * answers hit tests. The constructor turns the option's data entries into data sources, applies
 * the option's transforms, and creates the view from a definition, but it does not load the data
 * into the view. That load happens once, on the first read of Model or the first call to Layout.
 * Paint runs Layout and then Render, and both drawing passes share one lazily created render
 * object.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    [ToolboxItem(false)]
    public class FlexDV : Component
    {
        /// <summary>
        /// Runs once before the first use of FlexDV, so registration is done before any instance
        /// builds its definition.
        /// </summary>
        static FlexDV()
        {
            Registry.Register();
        }

        #region Fields
        private IDvOption _option;
        private PluginCollection _pluginCollection;
        private IDataSourceDictionary _dataSources;
        private IDvView _view;
        private ISize _viewSize;
        private IRenderEngine _renderEngine;
        private IRender _render;
        /// <summary>
        /// Set even when loading throws, so a failed load is never retried.
        /// </summary>
        private bool _dataSourcesLoaded = false;
        #endregion

        #region ctor
        public FlexDV(
            IDvOption option,
            ISize size,
            IRenderEngine renderEngine,
            PluginCollection pluginCollection = null,
            IImageInfoBuilder imageInfoBuilder = null
        )
        {
            _option = option;

            _viewSize = size;
            _pluginCollection = pluginCollection;
            // Data sources must exist before the definition is built, because the definition
            // receives them; they stay unloaded until _loadDataSourcesOnce.
            _dataSources = this._buildDataSourceDictionary(_option, _pluginCollection);
            var def = this._buildDvDefinition(option, _dataSources, imageInfoBuilder, new List<IConfigPluginOption>(), _pluginCollection);
            _view = def._createView();
            _renderEngine = renderEngine;
        }

        private IDvDefinition _buildDvDefinition(IDvOption option, IDataSourceDictionary dataSources, IImageInfoBuilder imageInfoBuilder, List<IConfigPluginOption> configPlugins, PluginCollection pluginCollection)
        {
            // Asks the built-in builders for a definition first; if none returns one, falls back
            // to a plain _DvDefinition whose model factory creates a _FlexDvModel.
            var def = _BuildInDvDefinitionBuilderCollection._buildInDvDefinitionBuilders()._dvDefinition(option, dataSources, imageInfoBuilder, configPlugins, pluginCollection);
            return def == null ? new _DvDefinition(option, dataSources, pluginCollection, imageInfoBuilder, (o) => new _FlexDvModel(o, null, null)) : def;
        }
        #endregion

        public IDvModel Model
        {
            // Reading Model triggers the one-time data load. It yields null when there is no view
            // or the view is not an IDvModel.
            get
            {
                this._loadDataSourcesOnce();

                if (_view == null)
                {
                    return null;
                }

                if (_view is IDvModel model)
                {
                    return model;
                }

                return null;
            }
        }

        public IRenderEngine RenderEngine { get { return _renderEngine; } }

        /// <summary>
        /// layout and render view
        /// </summary>
        public void Paint()
        {
            Layout();
            Render();
        }

        /// <summary>
        /// layout view
        /// </summary>
        public void Layout()
        {
            // Layout is the only drawing pass that loads data, so calling Render on its own does
            // not load data or lay out the view.
            this._loadDataSourcesOnce();
            if (_renderEngine != null)
            {
                var render = this._getRender();
                render.beginRender();
                render.setViewportSize(_viewSize.width, _viewSize.height);

                if (_view != null)
                {
                    // The view always gets the whole viewport, starting at the origin, as its
                    // layout bounds.
                    _view._layout(render, new _Rectangle(0, 0, _viewSize.width, _viewSize.height), new _RenderContext());
                }
                
                render.endRender();
            }
        }

        /// <summary>
        /// render view
        /// </summary>
        public void Render()
        {
            // Draws with whatever layout was last computed; with no render engine, nothing
            // happens.
            if (_renderEngine != null)
            {
                var render = this._getRender();

                render.beginRender();
                render.setViewportSize(_viewSize.width, _viewSize.height);

                if (_view != null)
                {
                    _view._render(render, new _RenderContext());
                }

                render.endRender();
            }
        }

        public IHitTestResult HitTest(IPoint point, IPrediction<IHitTestResult> prediction = null)
        {
            if (_view != null)
            {
                // Works from the current layout; returns null when the view has been disposed.
                return _view._hitTest(point, 0, prediction);
            }

            return null;
        }

        #region Private methods
        /// <summary>
        /// dispose view
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // After disposal _view is null, so Model, Layout, Render and HitTest skip the view.
            base.Dispose(disposing);
            if (disposing)
            {
                if (_view != null)
                {
                    _view.dispose();
                }
                _view = null;
            }
        }

        private IDataSourceDictionary _buildDataSourceDictionary(IDvOption option, PluginCollection pluginCollection)
        {
            // A null option gives an empty dictionary. Each data entry becomes one
            // _ItemsDataSource whose schema is built from its converted values, and a null values
            // list becomes an empty one.
            var result = new _DataSourceDictionary();
            var builder = new _DataSchemaBuilder();
            if (option != null)
            {
                if (option.data != null)
                {
                    if (option.data.Count > 0)
                    {
                        foreach (var data in option.data)
                        {
                            var originalValues = data.values != null ? this._valuesToList(data.values) : new List<object>();
                            IDataSchema schema = null;
                            IDataSource dataSource = null;

                            schema = builder._buildDataSchema(originalValues, data, pluginCollection);
                            dataSource = new _ItemsDataSource(originalValues, null, schema);

                            result._add(dataSource);
                        }
                    }
                }

                var transformOptions = option.transform;
                var configTransforms = new List<IConfigPluginOption>();
                // Transforms run over the whole dictionary even when the option has no data
                // entries.
                _BuildInDataSourceTransformCollection._defaultBuildInDataSourceTransforms()._transformDataSources(result, transformOptions, configTransforms, null);
            }
            return result;
        }

        private List<object> _valuesToList(List<object> values)
        {
            // Copies each non-null item into a dictionary from property name to value. Null items
            // are dropped, so the result can be shorter than the input: two objects with a null
            // between them give two entries.
            var valueList = new List<object>();
            foreach (var value in values)
            {
                if (value != null)
                {
                    Dictionary<string, object> o = new Dictionary<string, object>();
                    foreach (var f in _Utility._getPropertyNames(value))
                    {
                        o[f] = _NativeExtension._getPropertyValue(value, f);
                    }

                    valueList.push(o);
                }
            }
            return valueList;
        }
        private void _loadDataSourcesOnce()
        {
            // With no view, the flag stays false and the load is tried again on a later call.
            if (_view == null)
            {
                return;
            }

            if (_dataSourcesLoaded)
            {
                return;
            }

            try
            {
                _view._loadDataSources(_dataSources);
                _view._layoutData();
            }
            finally
            {
                _dataSourcesLoaded = true;
            }
        }
        private IRender _getRender()
        {
            // Created on the first Layout or Render and reused afterwards, so the string wrap
            // policy is fixed from the definition's config plugins and the plugin collection at
            // that moment.
            if (_render == null)
            {
                List<IConfigPluginOption> configPlugins = _view._getDefinition()._dvConfigOption.plugins;
                PluginCollection pluginCollection = _pluginCollection;
                _render = new _Render(_renderEngine, _ComponentUtility._buildStringWrapPolicy(configPlugins, pluginCollection), configPlugins, pluginCollection);
            }
            return _render;
        }
        #endregion
    }
}
