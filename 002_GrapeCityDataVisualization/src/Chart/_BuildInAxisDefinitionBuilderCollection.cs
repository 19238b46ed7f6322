/*
 * Holds axis-definition builders taken from plugins of type "Axis" and asks them, in turn, for an
 * axis definition. A lazily created shared instance starts with an empty builder list.
 * _axisDefinition walks the builders that the base class's _objects returns for the given options
 * and the plot's plugin collection, and stops at the first result that is not null.
 */
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInAxisDefinitionBuilderCollection : _BuildInObjectCollection<IAxisDefinitionBuilder>
    {
        public const string _pluginType = "Axis";
        private static _BuildInAxisDefinitionBuilderCollection __default;

        /// <summary>
        /// On a static method, Synchronized locks on the type, so concurrent first callers create
        /// only one shared instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInAxisDefinitionBuilderCollection _defaultBuildInAxisDefinitionBuilders()
        {
            if (__default == null) __default = new _BuildInAxisDefinitionBuilderCollection(new List<IAxisDefinitionBuilder>(), _pluginType);
            return __default;
        }

        public _BuildInAxisDefinitionBuilderCollection(List<IAxisDefinitionBuilder> objects, string type) : base(objects, type) { }

        protected override IAxisDefinitionBuilder _convert(IPlugin plugin)
        {
            // Any plugin that is not an axis builder converts to null.
            return (plugin is IAxisDefinitionBuilder) ? (plugin as IAxisDefinitionBuilder) : null;
        }

        public IAxisDefinition _axisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IAxisOption axisOption, List<GrapeCity.DataVisualization.Options.IConfigPluginOption> options)
        {
            // The order that _objects yields sets the priority between builders; with no builders,
            // or when every builder declines, the result is null.
            foreach (var objectInfo in _objects(options, plotDefinition._pluginCollection))
            {
                var axisDefinition = objectInfo.item._buildAxisDefinition(coordinateSystemDefinition, plotDefinition, axisOption, objectInfo.option);
                if (axisDefinition != null) return axisDefinition;
            }
            return null;
        }
    }
}
