/*
 * Picks the text converter for a render. Each builder, including plugins of the
 * "TextInfoConverterBuilder" type, is given its configured option, and the first builder that
 * returns a converter wins. The built-in list is empty, so with no such builders the shared
 * built-in converter is used. The collection itself is a lazily created singleton.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInTextInfoConverterBuilderCollection : _BuildInObjectCollection<ITextInfoConverterBuilder>
    {
        private static _BuildInTextInfoConverterBuilderCollection _instance;

        public const string _pluginType = "TextInfoConverterBuilder";

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInTextInfoConverterBuilderCollection _defaultBuildInTextInfoConverterBuilders()
        {
            if (_instance == null)
            {
                // No built-in builders are registered here.
                _instance = new _BuildInTextInfoConverterBuilderCollection(new List<ITextInfoConverterBuilder>(), "TextInfoConverterBuilder");
            }
            return _instance;
        }

        public _BuildInTextInfoConverterBuilderCollection(List<ITextInfoConverterBuilder> objects, string type) : base (objects, type)
        {
        }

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
            foreach (_BuildInObjectInfo<ITextInfoConverterBuilder> current in _objects(pluginOptions, pluginCollection))
            {
                // Each builder receives the option configured with it and may decline by returning
                // null.
                ITextInfoConverter converter = current.item._build(current.option);
                if (converter != null)
                {
                    return converter;
                }
            }
            // Fallback when no builder produced a converter.
            return _BuildInTextInfoConverter._buildInTextInfoConverter();
        }
    }
}
