/*
 * Builds a plot area's legend views in four passes. It collects legend data models from each
 * distinct plot definition, then runs the built-in merge policies over the combined list. It then
 * initialises every merged model with the plot area and turns each model into a view through the
 * built-in view builder collection, handing it the configured builder. Null models and null views
 * are dropped along the way.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendViewsBuilder
    {
        /// <summary>
        /// Defaults to a _DefaultLegendViewBuilder when the constructor gets null or no argument.
        /// </summary>
        private readonly ILegendViewBuilder _legendViewBuilder;

        public _LegendViewsBuilder(ILegendViewBuilder legendViewBuilder = null)
        {
            _legendViewBuilder = legendViewBuilder != null ? legendViewBuilder : new _DefaultLegendViewBuilder();
        }

        public List<ILegendView> _buildLegendViews(IPlotAreaView plotAreaView)
        {
            List<ILegendDataModel> interalLegendDataModels = new List<ILegendDataModel>();

            foreach (IPlotDefinition plotDefinition in _getPlotDefinitions(plotAreaView))
            {
                // Returns null for a plot definition that yields no models, and such a definition
                // contributes nothing.
                List<ILegendDataModel> legendDataModels = _createLegendDataModelsFromPlotDefinition(plotDefinition);
                if (legendDataModels != null)
                {
                    ArrayExtension.push(interalLegendDataModels, ArrayExtension.toArray(legendDataModels));
                }
            }

            List<ILegendDataModel> globalLegendDataModels = interalLegendDataModels;

            // Policies are chosen from the combined list, with an empty plugin list. Each policy
            // receives the previous policy's output, so their order decides the final set. Every
            // merge uses the plot area's legend option pick policy.
            foreach (ILegendMergePolicy mergePolicy in _BuildInLegendMergePolicyCollection._defaultBuildInLegendMergePolicies()._legendMergePolicies(globalLegendDataModels, new List<IConfigPluginOption>(), null))
            {
                globalLegendDataModels = mergePolicy._merge(globalLegendDataModels, plotAreaView._getDefinition()._getLegendOptionPickPolicy());
            }

            List<IConfigPluginOption> plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
            PluginCollection pluginCollection = plotAreaView._getDefinition()._pluginCollection;

            foreach (ILegendDataModel legendDataModel in globalLegendDataModels)
            {
                // All merged models are initialised in their own pass before any view is built, so
                // only the models that survive merging are initialised.
                legendDataModel._init(plotAreaView);
            }

            List<ILegendView> legendViews = new List<ILegendView>();

            foreach (ILegendDataModel legendDataModel in globalLegendDataModels)
            {
                // Plugin options and the plugin collection come from the plot area definition, not
                // from the individual plot definitions.
                ILegendView legendView = _BuildInLegendViewBuilderCollection._defaultBuildInLegendViewBuilders()._legendView(plotAreaView, legendDataModel, _legendViewBuilder, plugins, pluginCollection);
                if (legendView != null)
                {
                    ArrayExtension.push(legendViews, new ILegendView[] { legendView });
                }
            }

            return ArrayExtension.filter(legendViews, view => view != null);
        }

        protected List<ILegendDataModel> _createLegendDataModelsFromPlotDefinition(IPlotDefinition plotDefinition)
        {
            List<ILegendDataModel> legendDataModels = new List<ILegendDataModel>();
            IEncodingsDefinition encodingsDefinition = plotDefinition._getEncodingsDefinition();

            // Encodings are checked in a fixed order: color, size, shape, background color,
            // lightness. An encoding without a definition, or one whose definition creates no
            // model, is skipped.
            List<IEncodingLegendDefinition> encodingLegendDefinitions = new List<IEncodingLegendDefinition>
            {
                encodingsDefinition._getColorEncodingDefinition(),
                encodingsDefinition._getSizeEncodingDefinition(),
                encodingsDefinition._getShapeEncodingDefinition(),
                encodingsDefinition._getBackgroundColorEncodingDefinition(),
                encodingsDefinition._getLightnessEncodingDefinition()
            };

            foreach (IEncodingLegendDefinition encodingLegendDefinition in encodingLegendDefinitions)
            {
                if (encodingLegendDefinition != null)
                {
                    ILegendDataModel result = encodingLegendDefinition._createDataModel();
                    if (result != null)
                    {
                        ArrayExtension.push(legendDataModels, new ILegendDataModel[] { result });
                    }
                }
            }

            // At most one overlay model is added per plot definition, built with that definition's
            // own plugin collection.
            ILegendDataModel overlayLegendDataModel = _BuildInOverlayLegendDataModelBuilderCollection._defaultBuildInOverlayLegendDataModelBuilders()._overlayLegendDataModel(plotDefinition, null, plotDefinition._pluginCollection);
            if (overlayLegendDataModel != null)
            {
                ArrayExtension.push(legendDataModels, new ILegendDataModel[] { overlayLegendDataModel });
            }

            // Models are sorted with _LegendComparer. An empty result is returned as null rather
            // than an empty list, which the caller checks.
            if (legendDataModels.Count > 0)
            {
                _LegendComparer legendComparer = new _LegendComparer();
                ArrayExtension.sort(legendDataModels, (a, b) => legendComparer.compare(a, b));
                return legendDataModels;
            }
            return null;
        }

        private List<IPlotDefinition> _getPlotDefinitions(IPlotAreaView plotAreaView)
        {
            List<IPlotDefinition> plotDefinitions = new List<IPlotDefinition>();
            foreach (IPlotView plotView in plotAreaView._getPlotViews())
            {
                IPlotDefinition plotDefinition = plotView._getPlotDefinition();
                // Several plot views can share one plot definition, and this check keeps each
                // definition once so its legend models are not collected twice. The check scans
                // the list, so the cost grows with the square of the plot view count.
                if (ArrayExtension.indexOf(plotDefinitions, plotDefinition) == -1)
                {
                    ArrayExtension.push(plotDefinitions, new IPlotDefinition[] { plotDefinition });
                }
            }
            return plotDefinitions;
        }
    }
}
