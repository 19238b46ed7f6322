/*
 * Lazily creates one shared collection of symbol definition builders, narrows plugins to builders
 * through _convert, and turns the objects the base class selects for given plugin options into
 * symbol definitions.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildinSymbolDefinitionBuilderCollection : _BuildInObjectCollection<ISymbolDefinitionBuilder>
    {
        private static _BuildinSymbolDefinitionBuilderCollection _builtinSymbolDefinitionBuilders;

        public const string _pluginType = "Symbol";

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls create only
        /// one shared instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildinSymbolDefinitionBuilderCollection _defaultBuildinSymbolDefinitionBuilders()
        {
            if (_builtinSymbolDefinitionBuilders == null)
            {
                _builtinSymbolDefinitionBuilders = new _BuildinSymbolDefinitionBuilderCollection(new List<ISymbolDefinitionBuilder>(), "Symbol");
            }
            return _builtinSymbolDefinitionBuilders;
        }

        public _BuildinSymbolDefinitionBuilderCollection(List<ISymbolDefinitionBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// Plugins that are not an ISymbolDefinitionBuilder map to null rather than throwing.
        /// </summary>
        protected override ISymbolDefinitionBuilder _convert(IPlugin plugin)
        {
            if (plugin is ISymbolDefinitionBuilder builder)
            {
                return builder;
            }
            return null;
        }

        /// <summary>
        /// Keeps the order produced by _objects and drops any builder whose buildSymbolDefinition
        /// returns null, so the result can be shorter than the builder list, or empty.
        /// </summary>
        public List<ISymbolDefinition> _symbolDefinitions(List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            List<ISymbolDefinition> objects = new List<ISymbolDefinition>();
            foreach (_BuildInObjectInfo<ISymbolDefinitionBuilder> builder in this._objects(pluginOptions, pluginCollection))
            {
                ISymbolDefinition symbolDefinition = builder.item.buildSymbolDefinition();
                if (symbolDefinition != null)
                {
                    objects.Add(symbolDefinition);
                }
            }
            return objects;
        }
    }
}
