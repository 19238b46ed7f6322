/*
 * Lazily created, process-wide collection of date parser builders, registered under the plugin
 * type "DateParser". _buildDateParser passes the requested parser type string to each builder
 * yielded for the given plugin options and collection. It returns the first parser any of them
 * builds.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInDateParserBuilderCollection : _BuildInObjectCollection<IDateParserBuilder>
    {
        private static _BuildInDateParserBuilderCollection _dateParserBuilders;

        public const string _pluginType = "DateParser";

        /// <summary>
        /// Synchronized on the static method makes the lazy creation atomic, so there is only ever
        /// one collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInDateParserBuilderCollection _buildInDateParserBuilders()
        {
            if (_dateParserBuilders == null)
            {
                _dateParserBuilders = new _BuildInDateParserBuilderCollection(new List<IDateParserBuilder>(), _pluginType);
            }
            return _dateParserBuilders;
        }

        public _BuildInDateParserBuilderCollection(List<IDateParserBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// A plugin that is not a date parser builder converts to null.
        /// </summary>
        protected override IDateParserBuilder _convert(IPlugin plugin)
        {
            return plugin is IDateParserBuilder v ? v : null;
        }

        /// <summary>
        /// The first builder that recognises type wins; null comes back when none does or the
        /// sequence is empty.
        /// </summary>
        public IDateParser _buildDateParser(string type, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            foreach (var buildInObject in _objects(pluginOptions, pluginCollection))
            {
                var item = buildInObject.item;
                var result = item.buildDateParser(type);
                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }
    }
}
