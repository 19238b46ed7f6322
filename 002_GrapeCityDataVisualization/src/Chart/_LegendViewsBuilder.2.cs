/*
 * Turns the plot views of a plot area into legend views. It first gathers each distinct plot
 * definition and collects legend data models from its encodings and overlay builders. It then
 * merges those models with the built-in merge policies and initialises the results against the
 * plot area. Finally it builds one view per model through the built-in view builder collection,
 * dropping views that come back null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _LegendViewsBuilder
    {
        private readonly ILegendViewBuilder _legendViewBuilder;

        public _LegendViewsBuilder(ILegendViewBuilder legendViewBuilder = null)
        {
            // Without an argument, a _DefaultLegendViewBuilder is used, so the field is never
            // null.
            this._legendViewBuilder = legendViewBuilder ?? new _DefaultLegendViewBuilder();
        }

        public List<ILegendView> _buildLegendViews(IPlotAreaView plotAreaView)
        {
            var legendDataModelList = new List<ILegendDataModel>();
            foreach (var plotDefinition in this._getPlotDefinitions(plotAreaView))
            {
                var models = this._createLegendDataModelsFromPlotDefinition(plotDefinition);
                if (models != null)
                {
                    legendDataModelList.push(models.toArray());
                }
            }

            var legendDataModels = legendDataModelList;

            // Each policy receives the previous policy's output, so the order of the returned
            // policies decides how models are combined. The plot area's legend option pick policy
            // is passed to every merge.
            foreach (var policy in _BuildInLegendMergePolicyCollection._defaultBuildInLegendMergePolicies()._legendMergePolicies(legendDataModels, new List<IConfigPluginOption>(), null))
            {
                legendDataModels = policy._merge(legendDataModels, plotAreaView._getDefinition()._getLegendOptionPickPolicy());
            }

            var plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
            var pluginCollection = plotAreaView._getDefinition()._pluginCollection;

            // Every merged model is initialised before any view is built, so the view builders
            // only ever receive initialised models.
            foreach (var l in legendDataModels)
            {
                l._init(plotAreaView);
            }

            var legendViews = new List<ILegendView>();
            foreach (var legendDataModel in legendDataModels)
            {
                var legendView = _BuildInLegendViewBuilderCollection._defaultBuildInLegendViewBuilders()._legendView(plotAreaView, legendDataModel, this._legendViewBuilder, plugins, pluginCollection);

                if (legendView != null)
                {
                    legendViews.push(legendView);
                }
            }

            return legendViews.filter(a => a != null);
        }

        /// <summary>
        /// Checks the color, size, shape, background color and lightness encodings in that order,
        /// skipping encodings that are absent or give no model, then adds at most one overlay
        /// model. The list is sorted with _LegendComparer. A plot with no legend models returns
        /// null, which the caller skips.
        /// </summary>
        protected List<ILegendDataModel> _createLegendDataModelsFromPlotDefinition(IPlotDefinition plotDefinition)
        {
            var names = new List<ILegendDataModel>();
            var encodingsDefinition = plotDefinition._getEncodingsDefinition();

            foreach (var encodingLegendDefinition in new List<IEncodingLegendDefinition>()
            {
                encodingsDefinition._getColorEncodingDefinition(),
                encodingsDefinition._getSizeEncodingDefinition(),
                encodingsDefinition._getShapeEncodingDefinition(),
                encodingsDefinition._getBackgroundColorEncodingDefinition(),
                encodingsDefinition._getLightnessEncodingDefinition()
            })
            {
                if (encodingLegendDefinition != null)
                {
                    var legendDataModel = encodingLegendDefinition._createDataModel();
                    if (legendDataModel != null)
                    {
                        names.push(legendDataModel);
                    }
                }
            }

            var overlayLegendDataModel = _BuildInOverlayLegendDataModelBuilderCollection._defaultBuildInOverlayLegendDataModelBuilders()._overlayLegendDataModel(plotDefinition, null, plotDefinition._pluginCollection);
            if (overlayLegendDataModel != null)
            {
                names.push(overlayLegendDataModel);
            }

            if (names.Count > 0)
            {
                var comparer = new _LegendComparer();
                names.sort((a, b) => comparer.compare(a, b));
                return names;
            }

            return null;
        }

        /// <summary>
        /// Plot views that share a definition add it only once, at the position of its first view,
        /// so that definition's legend models are collected once.
        /// </summary>
        private List<IPlotDefinition> _getPlotDefinitions(IPlotAreaView a)
        {
            var res = new List<IPlotDefinition>();
            foreach (var plotView in a._getPlotViews())
            {
                var plotDefinition = plotView._getDefinition();
                if (res.indexOf(plotDefinition) == -1)
                {
                    res.push(plotDefinition);
                }
            }

            return res;
        }
    }
}
