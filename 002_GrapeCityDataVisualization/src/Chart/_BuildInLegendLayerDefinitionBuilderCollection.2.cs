/*
 * Holds the registry of legend layer definition builders and turns plugin options into one legend
 * layer definition. One shared collection is created lazily by
 * _buildInLegendLayerDefinitionBuilders under a lock. _legendLayerDefinition then asks each entry
 * yielded by the base class's _objects in turn, keeps the first definition it gets, and falls back
 * to the built-in definition when it gets none.
 */
using GrapeCity.DataVisualization.Chart.Components.Primitive;
using GrapeCity.DataVisualization.Chart.Primitive;
using GrapeCity.DataVisualization.Chart.Styles;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInLegendLayerDefinitionBuilderCollection : _BuildInObjectCollection<ILegendLayerDefinitionBuilder>
    {
        private static _BuildInLegendLayerDefinitionBuilderCollection _buildInLegendLayerDefinitionBuilders_1;
        public const string _pluginType = "LegendViewManagerModel";
        /// <summary>
        /// Synchronized on a static method locks on the type, so two threads calling at once cannot
        /// each create a collection; every caller gets the same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInLegendLayerDefinitionBuilderCollection _buildInLegendLayerDefinitionBuilders()
        {
            if (_buildInLegendLayerDefinitionBuilders_1 == null)
            {
                // The type string passed here is the same value as _pluginType.
                _buildInLegendLayerDefinitionBuilders_1 = new _BuildInLegendLayerDefinitionBuilderCollection(new List<ILegendLayerDefinitionBuilder>(), "LegendViewManagerModel");
            }
            return _buildInLegendLayerDefinitionBuilders_1;
        }
        public _BuildInLegendLayerDefinitionBuilderCollection(List<ILegendLayerDefinitionBuilder> objects, string type) : base(objects, type)
        {
        }
        protected override ILegendLayerDefinitionBuilder _convert(IPlugin plugin)
        {
            // Plugins that are not legend layer definition builders map to null.
            return (null == (plugin as ILegendLayerDefinitionBuilder)) ? null : plugin as ILegendLayerDefinitionBuilder;
        }
        public ILegendLayerDefinition _legendLayerDefinition(List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            using (List<_BuildInObjectInfo<ILegendLayerDefinitionBuilder>>.Enumerator enumerator = _objects(options, pluginCollection).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    _BuildInObjectInfo<ILegendLayerDefinitionBuilder> item = enumerator.Current;
                    {
                        ILegendLayerDefinition result = item.item._buildLegendLayerDefinition(item.option);
                        // A builder that returns null declines, so the search moves on to the next
                        // entry.
                        if (null != result)
                        {
                            return result;
                        }
                    }
                }
            }
            // Reached when there are no entries or every builder returned null.
            return new _BuildInLegendLayerDefinition();
        }
    }
}
