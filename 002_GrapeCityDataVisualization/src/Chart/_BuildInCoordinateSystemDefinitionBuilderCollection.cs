/*
 * Keeps one shared collection of coordinate system definition builders and picks a definition from
 * them. The collection is created lazily with no built-in builders and the "CoordinateSystem"
 * plugin type. _convert keeps only plugins that are coordinate system definition builders.
 * _coordinateSystemDefinition asks each builder from _objects in turn and returns the first
 * non-null definition, so earlier builders take priority.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInCoordinateSystemDefinitionBuilderCollection : _BuildInObjectCollection<ICoordinateSystemDefinitionBuilder>
    {
        private static _BuildInCoordinateSystemDefinitionBuilderCollection _buildInCoordinateSystemDefinitionBuilders;

        public const string _pluginType = "CoordinateSystem";

        /// <summary>
        /// Synchronized makes the null check and the creation one locked step, so concurrent
        /// callers get the same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInCoordinateSystemDefinitionBuilderCollection _defaultBuildInCoordinateSystemBuilders()
        {
            if (_buildInCoordinateSystemDefinitionBuilders == null)
            {
                _buildInCoordinateSystemDefinitionBuilders = new _BuildInCoordinateSystemDefinitionBuilderCollection(new List<ICoordinateSystemDefinitionBuilder>(), _pluginType);
            }
            return _buildInCoordinateSystemDefinitionBuilders;
        }

        public _BuildInCoordinateSystemDefinitionBuilderCollection(List<ICoordinateSystemDefinitionBuilder> objects, string type) : base(objects, type) { }

        protected override ICoordinateSystemDefinitionBuilder _convert(IPlugin plugin)
        {
            if (plugin is ICoordinateSystemDefinitionBuilder)
                return plugin as ICoordinateSystemDefinitionBuilder;
            return null;
        }

        public ICoordinateSystemDefinition _coordinateSystemDefinition(
            IPlotListLayoutDefinition layoutDefinition, 
            string type,
            HAlign? hAlign,
            VAlign? vAlign,
            List<IConfigPluginOption> options,
            PluginCollection pluginCollection = null)
        {
            var objects = _objects(options, pluginCollection);

            foreach (var obj in objects)
            {
                var csDefinition = obj.item._buildCoordinateSystemDefinition(layoutDefinition, type, hAlign, vAlign);
                if (csDefinition != null)
                    return csDefinition;
            }

            // Reached when no builder accepts the type, including when there are no builders; the
            // error carries the requested type.
            throw new RuntimeError(ErrorCode.CoordinateSystemNotFound, type);
        }
    }
}
