/*
 * Wraps a chart view built from a root option. The constructor builds data sources from the
 * option's data entries and transforms, asks the built-in definition builders for a definition
 * (falling back to a default one that creates a _FlexDvModel), and creates the view from it. Data
 * is loaded into the view and laid out once, lazily, on the first Model read or Layout call.
 * Layout measures the view within the viewport size and Render draws it, both through one render
 * object created on first use, and Paint runs them in that order.
 */
using GrapeCity.DataVisualization.Options;
using System.ComponentModel;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents an FlexDV control which is the chart control in 3x.
    /// </summary>
    [ToolboxItem(false)]
    public class FlexDV : System.ComponentModel.Component
    {
        private IDvOption option;
        private PluginCollection pluginCollection = null;
        private IPluginObjectBuilder pluginObjectBuilder = null;
        private IDataSourceDictionary dataSources = null;
        private IDvView _DvView;
        private ISize size;
        private IRenderEngine _RenderEngine;
        private IRender render;
        /// <summary>
        /// Set once the view has loaded the data sources and laid out its data, so that work
        /// happens at most once per instance; it stays false while there is no view.
        /// </summary>
        private bool dataLayouted = false;

        static FlexDV()
        {
            // Runs once, before the first FlexDV is created or any static member is used, so the
            // registrations are in place before any definition is built.
            Registry.Register();
        }

        /// <summary>
        /// Initializes a new instance of FlexDV class.
        /// </summary>
        /// <param name="option">A root option of chart.</param>
        /// <param name="size">A viewport size of chart.</param>
        /// <param name="renderEngine">An object for performs drawing operation.</param>
        /// <param name="pluginCollection">User-defined plugins.</param>
        /// <param name="imageInfoBuilder">A image information builder.</param>
        public FlexDV(IDvOption option, ISize size, IRenderEngine renderEngine, PluginCollection pluginCollection = null, IImageInfoBuilder imageInfoBuilder = null)
        {
            this.option = option;
            // Must be stored before the data sources are created, because that step builds the
            // shared plugin object builder from this field and caches it.
            this.pluginCollection = pluginCollection;
            this.dataSources = _createDataSources(this.option, pluginCollection);

            // Passes a fresh, empty plugin option list; the view is created here, but its data is
            // not loaded until layoutData runs.
            var dvDefinition = _getDvDefinitionBuilder(option, this.dataSources, imageInfoBuilder, new List<IConfigPluginOption>(), this.pluginCollection);
            this._DvView = dvDefinition._createView();

            this._RenderEngine = renderEngine;
            this.size = size;
        }

        /// <summary>
        /// Gets a model of the chart.
        /// </summary>
        public IDvModel Model
        {
            get
            {
                // Reading the model triggers the one-time data load and data layout, so the
                // returned model already holds its laid-out data.
                layoutData();

                if (_DvView == null)
                    return null;

                return _DvView as IDvModel;
            }
        }

        /// <summary>
        /// Gets a rendering engine of the chart.
        /// </summary>
        public IRenderEngine RenderEngine
        {
            get { return this._RenderEngine; }
        }

        /// <summary>
        /// Paint the chart.
        /// </summary>
        public void Paint()
        {
            Layout();
            Render();
        }

        /// <summary>
        /// Layout the chart.
        /// </summary>
        public void Layout()
        {
            // Data layout runs even without a render engine, so the view's data is ready even
            // though nothing is measured.
            layoutData();

            if (this._RenderEngine == null)
                return;

            var render = this._getRender();

            var renderSize = size;
            render.beginRender();

            render.setViewportSize(renderSize.width, renderSize.height);

            if (_DvView != null)
                _DvView._layout(render, new _Rectangle(0, 0, renderSize.width, renderSize.height), new _RenderContext());

            render.endRender();
        }

        /// <summary>
        /// Render the chart.
        /// </summary>
        public void Render()
        {
            // Render does not call Layout; call Layout first, or use Paint, so the view has been
            // measured before it is drawn.
            if (this._RenderEngine == null)
                return;

            var render = this._getRender();

            var renderSize = size;
            render.setViewportSize(renderSize.width, renderSize.height);

            render.beginRender();
            if (_DvView != null)
                _DvView._render(render, new _RenderContext());
            render.endRender();
        }

        /// <summary>
        /// Perform hit testing.
        /// </summary>
        /// <param name="point">A hit testing point</param>
        /// <param name="prediction">A predicate of item target of hit testing.</param>
        public IHitTestResult HitTest(IPoint point, IPrediction<IHitTestResult> prediction = null)
        {
            // Returns null when there is no view, including after disposal; the prediction is
            // passed straight through to the view's hit test.
            if (_DvView != null)
                return _DvView._hitTest(point, 0, prediction);

            return null;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The view is disposed and dropped only on explicit disposal; afterwards Model and
            // HitTest return null.
            if (disposing)
            {
                if (_DvView != null)
                    _DvView.dispose();
                _DvView = null;
            }
        }

        private IPluginObjectBuilder _buildPluginObjectBuilder()
        {
            // Built on first request from the stored plugin collection and reused for data
            // sources, the date parser, the definition and the string wrap policy.
            if (this.pluginObjectBuilder == null)
                this.pluginObjectBuilder = _PluginsFactory._buildPluginObjectBuilder(this.pluginCollection);

            return this.pluginObjectBuilder;
        }

        private IDvDefinition _getDvDefinitionBuilder(
            IDvOption option,
            IDataSourceDictionary dataSources,
            IImageInfoBuilder imageInfoBuilder,
            List<IConfigPluginOption> options,
            PluginCollection pluginCollection)
        {
            var dvDefinition = _BuildInDvDefinitionBuilderCollection._buildInDvDefinitionBuilders()
                ._dvDefinition(option, dataSources, imageInfoBuilder, options, pluginCollection);

            if (dvDefinition == null)
            {
                // Fallback when no built-in builder produces a definition: a default definition
                // whose model factory creates a _FlexDvModel from the given argument.
                dvDefinition = new _DvDefinition(option, dataSources, pluginCollection, _buildPluginObjectBuilder(), imageInfoBuilder, (e) => { return new _FlexDvModel(e, null, null); });
            }

            return dvDefinition;
        }

        private IDataSourceDictionary _createDataSources(IDvOption option, PluginCollection pluginCollection = null)
        {
            var dataSources = new _DataSourceDictionary(_buildPluginObjectBuilder(), pluginCollection);

            // A null option yields an empty dictionary with no transforms applied.
            if (option != null)
            {
                if (option.data != null && option.data.Count > 0)
                {
                    foreach (var dataOption in option.data)
                    {
                        // Null data entries are skipped, and entries for which no data source is
                        // built are left out of the dictionary.
                        if (dataOption == null)
                            continue;

                        var dataSource = _buildPluginObjectBuilder()
                            ._buildDataSourceDefinition(dataOption, null)
                            ._buildDataSource(dataOption);

                        if (dataSource != null)
                            dataSources._add(dataSource);
                    }
                }

                // Transforms run whenever the option exists, even if it has no data; the date
                // parser is built from an empty plugin option list.
                List<ITransformOption> transforms = option.transform;
                var options = new List<IConfigPluginOption>();
                var parser = _buildPluginObjectBuilder()._buildDateParser(options);
                _BuildInDataSourceTransformCollection._buildInDataSourceTransforms()
                    ._transformDataSources(dataSources, transforms, parser, options, pluginCollection);
            }

            return dataSources;
        }

        private void layoutData()
        {
            if (_DvView == null)
                return;

            if (!this.dataLayouted)
            {
                _DvView._loadDataSources(dataSources);
                _DvView._layoutData();
                this.dataLayouted = true;
            }
        }

        private IRender _getRender()
        {
            List<IConfigPluginOption> options = null;
            PluginCollection pluginCollection = null;

            if (this.render == null)
            {
                // On this first call the render object reads plugin options from the view's
                // definition, so a view must exist then; later calls reuse the cached object.
                options = this._DvView._getDefinition()._dvConfigOption.plugins;
                pluginCollection = this.pluginCollection;

                this.render = new _Render(this._RenderEngine, this._buildPluginObjectBuilder()._buildStringWrapPolicy(options), options, pluginCollection);
            }
            return this.render;
        }
    }
}
