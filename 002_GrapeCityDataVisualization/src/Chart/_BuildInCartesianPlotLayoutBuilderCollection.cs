/*
 * Holds one shared, lazily created collection of the built-in Cartesian plot layout builders and
 * uses it to pick a layout for a plot view. _cartesianPlotLayout asks each candidate from the base
 * class's _objects, filtered by the options and an optional plugin collection, to build a layout.
 * It returns the first non-null layout, so the order of candidates decides which builder wins.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInCartesianPlotLayoutBuilderCollection : _BuildInObjectCollection<ICartesianPlotLayoutBuilder>
    {
        private static _BuildInCartesianPlotLayoutBuilderCollection _instance;
        public const string _pluginType = "PlotLayout";

        /// <summary>
        /// Synchronized on a static method locks the type, so two first calls at the same time
        /// still create only one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInCartesianPlotLayoutBuilderCollection defaultBuildInCartesianPlotLayoutBuilders()
        {
            if (_instance == null)
            {
                // The built-in order is waterfall, then bar, then the general Cartesian layout.
                _instance = new _BuildInCartesianPlotLayoutBuilderCollection(
                    new List<ICartesianPlotLayoutBuilder> {
                    new _WaterfallPlotLayout(),
                    new _BarPlotLayout(),
                    new _CartesianPlotLayout(),
                    },
                    _pluginType
                );
            }
            return _instance;
        }

        public _BuildInCartesianPlotLayoutBuilderCollection(List<ICartesianPlotLayoutBuilder> objects, string type) : base(objects, type)
        {

        }

        /// <summary>
        /// A plugin that does not implement the builder interface maps to null.
        /// </summary>
        protected override ICartesianPlotLayoutBuilder _convert(IPlugin plugin)
        {
            if (plugin is ICartesianPlotLayoutBuilder)
            {
                return plugin as ICartesianPlotLayoutBuilder;
            }
            return null;
        }

        public ICartesianPlotLayout _cartesianPlotLayout(ICartesianPlotView plotView, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach (var objectInfo in this._objects(options, pluginCollection))
            {
                var plotLayout = objectInfo.item.buildPlotLayout(plotView, options);

                if (plotLayout != null)
                {
                    return plotLayout;
                }
            }
            // Reached when no candidate builds a layout, including when there are no candidates.
            return null;
        }
    }
}
