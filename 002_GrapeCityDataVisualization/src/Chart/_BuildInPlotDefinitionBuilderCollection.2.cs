/*
 * Keeps one shared collection of plot definition builders under the "Plot" plugin type and picks a
 * plot definition from them. The static accessor creates the collection once, with an empty list,
 * and returns that same instance on later calls. _convert keeps only plugins that are builders.
 * _findPlotDefinition asks each candidate in turn and stops at the first one that produces a
 * definition.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInPlotDefinitionBuilderCollection
        :_BuildInObjectCollection<IPlotDefinitionBuilder>
    {
        #region static
        private static _BuildInPlotDefinitionBuilderCollection _m_plotDefinitionBuilders;
        public const string _pluginType = "Plot";
        /// <summary>
        /// Synchronized locks this static method, so two threads calling it first at the same time
        /// cannot create two instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInPlotDefinitionBuilderCollection _buildInPlotDefinitionBuilders()
        {
            if (_m_plotDefinitionBuilders == null)
            {
                _m_plotDefinitionBuilders = 
                    new _BuildInPlotDefinitionBuilderCollection(new List<IPlotDefinitionBuilder>(),_pluginType);
            }
            return _m_plotDefinitionBuilders;
        }

        #endregion


        public _BuildInPlotDefinitionBuilderCollection(List<IPlotDefinitionBuilder> objects, string type) : base(objects, type)
        {
        }

        protected override IPlotDefinitionBuilder _convert(IPlugin plugin)
        {
            // A plugin that is not a builder becomes null instead of causing an exception.
            return plugin is IPlotDefinitionBuilder ? plugin as IPlotDefinitionBuilder : null;
        }

        public IPlotDefinition _findPlotDefinition(
            IPlotListLayoutDefinition layoutDefinition,
            IPlotOption option,
            List<ICoordinateSystemDefinition> coordinateSystemDefinitions,
            List<IConfigPluginOption> pluginOptions,
            PluginCollection pluginCollection = null
            )
        {
            foreach (var b in _objects(pluginOptions,pluginCollection))
            {
                // Each candidate gets its own new context, and every context wraps the same
                // coordinate system list.
                IPlotDefinition plotDefinition = b.item._buildPlotDefinition(
                    layoutDefinition,
                    option,
                    new _PlotDefinitionBuildContext(coordinateSystemDefinitions)
                    );
                if (plotDefinition != null)
                {
                    return plotDefinition;
                }
            }
            // Null means that no candidate returned a definition or that there were no candidates.
            return null;
        }    
    }
}
