/*
 * Resolves which ITextInfoConverter turns evaluated values into text. A synchronized factory
 * creates the shared default collection once, with an empty built-in list, so any converter it
 * finds comes from what _objects returns for the given plugin options and plugin collection.
 * _textInfoConverter asks each entry to build a converter and keeps the first non-null one. If
 * none does, it returns the built-in converter singleton, so the result is never null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInTextInfoConverterBuilderCollection : _BuildInObjectCollection<ITextInfoConverterBuilder>
    {
        static _BuildInTextInfoConverterBuilderCollection _buildInTextInfoConverterBuilders_ = null;
        public const string _pluginType = "TextInfoConverterBuilder";

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInTextInfoConverterBuilderCollection _defaultBuildInTextInfoConverterBuilders()
        {
            if (_buildInTextInfoConverterBuilders_ == null)
            {
                _buildInTextInfoConverterBuilders_ = new _BuildInTextInfoConverterBuilderCollection(new List<ITextInfoConverterBuilder>() { }, _BuildInTextInfoConverterBuilderCollection._pluginType);
            }
            return _buildInTextInfoConverterBuilders_;
        }

        public _BuildInTextInfoConverterBuilderCollection(List<ITextInfoConverterBuilder> objects, string type) : base(objects, type)
        {

        }

        /// <summary>
        /// Keeps only plugins that implement ITextInfoConverterBuilder; any other plugin maps to
        /// null.
        /// </summary>
        protected override ITextInfoConverterBuilder _convert(IPlugin plugin)
        {
            if (plugin is ITextInfoConverterBuilder)
            {
                return plugin as ITextInfoConverterBuilder;
            }

            return null;
        }

        public ITextInfoConverter _textInfoConverter(List<IConfigPluginOption> pluginOptions = null, PluginCollection pluginCollection = null)
        {
            ICollection<_BuildInObjectInfo<ITextInfoConverterBuilder>> collection = _objects(pluginOptions, pluginCollection);

            foreach (_BuildInObjectInfo<ITextInfoConverterBuilder> buildInObjectInfo in collection)
            {
                // Each builder receives the option stored with its own entry, not the whole option
                // list.
                var converter = buildInObjectInfo.item._build(buildInObjectInfo.option);
                if (converter != null)
                {
                    return converter;
                }
            }

            return _BuildInTextInfoConverter._buildInTextInfoConverter();
        }
    }
}
