/*
 * Keeps one shared, lazily created collection of encoding-legend definition builders. It finds a
 * legend definition for a plot's encoding option by asking each builder. _convert admits only
 * plugins that are encoding-legend definition builders. _findEncodingLegendDefinition gives the
 * first non-null definition, or null when no builder produces one.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    /**
     * @hidden
     * @private
     */
    public class _BuildInEncodingLegendDefinitionBuilderCollection : _BuildInObjectCollection<IEncodingLegendDefinitionBuilder> 
    {

        /// <summary>
        /// Created on first request by _buildInEncodingLegendDefinitionBuilders and shared after
        /// that; the method is Synchronized, so only one instance is made.
        /// </summary>
        private static _BuildInEncodingLegendDefinitionBuilderCollection _defaultEncodingLegendDefinitionBuilderCollection = null;

        /**
         *  @ignore
         */
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInEncodingLegendDefinitionBuilderCollection _buildInEncodingLegendDefinitionBuilders()
        {
            if (_defaultEncodingLegendDefinitionBuilderCollection == null)
            {
                // The collection starts empty with an empty type string, so builders come only
                // from the options and plugin collection passed to the lookup.
                _defaultEncodingLegendDefinitionBuilderCollection = new _BuildInEncodingLegendDefinitionBuilderCollection(
                    new List<IEncodingLegendDefinitionBuilder>(),
                    "");
            }
            return _defaultEncodingLegendDefinitionBuilderCollection;
        }

        /**
         * @hidden
         * @private
         */
        public const string _pluginType = "LegendDefinitionBuilder";

        public _BuildInEncodingLegendDefinitionBuilderCollection(List<IEncodingLegendDefinitionBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// Plugins of any other kind convert to null.
        /// </summary>
        protected override IEncodingLegendDefinitionBuilder _convert(IPlugin plugin)
        {
            if (plugin is IEncodingLegendDefinitionBuilder)
            {
                return (plugin as IEncodingLegendDefinitionBuilder);
            }
            return null;
        }

        /**
        * @ignore
        */
        public IEncodingLegendDefinition _findEncodingLegendDefinition(IPlotDefinition plotDefinition, IEncodingOption encodingOption, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            // Each builder also receives its own plugin option from objectInfo, not the whole
            // option list.
            foreach (var objectInfo in _objects(pluginOptions, pluginCollection))
            {
                var legendDefinitionBuilder = objectInfo.item;
                var legendDefinition = legendDefinitionBuilder._buildLegendDefinition(plotDefinition, encodingOption, objectInfo.option);
                // The first non-null definition stops the search, so builder order decides which
                // definition wins.
                if (legendDefinition != null)
                {
                    return legendDefinition;
                }
            }
            // Unlike the adorner lookup there is no fallback here; callers must handle null.
            return null;
        }
    }
}
