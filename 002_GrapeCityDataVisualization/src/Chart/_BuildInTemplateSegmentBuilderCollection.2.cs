/*
 * Turns a segment expression string into a template segment by asking each available builder in
 * turn and keeping the first non-null result. The built-in list holds the token builder followed
 * by the Excel builder, and the base collection combines it with plugins of the
 * "TemplateSegmentBuilder" type. _convert filters those plugins down to objects that implement the
 * builder interface. The shared instance is created lazily.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInTemplateSegmentBuilderCollection : _BuildInObjectCollection<ITemplateSegmentBuilder>
    {
        private static _BuildInTemplateSegmentBuilderCollection _instance;

        public const string _pluginType = "TemplateSegmentBuilder";

        /// <summary>
        /// Synchronized on the type, so concurrent first calls create only one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInTemplateSegmentBuilderCollection _defaultBuildInTemplateSegmentBuilders()
        {
            if (_instance == null)
            {
                _instance = new _BuildInTemplateSegmentBuilderCollection(new List<ITemplateSegmentBuilder>()
                {
                    _TokenTemplateSegmentBuilder._defaultTemplateSegmentBuilder(),
                    _ExcelTemplateSegmentBuilder._defaultTemplateSegmentBuilder()
                }, "TemplateSegmentBuilder");
            }
            return _instance;
        }

        public _BuildInTemplateSegmentBuilderCollection(List<ITemplateSegmentBuilder> objects, string type) : base (objects, type)
        {
        }

        protected override ITemplateSegmentBuilder _convert(IPlugin plugin)
        {
            if (plugin is ITemplateSegmentBuilder)
            {
                return plugin as ITemplateSegmentBuilder;
            }
            // Plugins of this type that are not segment builders become null here.
            return null;
        }

        public ITemplateSegment _templateSegment(string segmentExpression, string format, List<IConfigPluginOption> pluginOptions = null, PluginCollection pluginCollection = null)
        {
            ITemplateSegment segment = null;
            foreach (_BuildInObjectInfo<ITemplateSegmentBuilder> current in _objects(pluginOptions, pluginCollection))
            {
                segment = current.item.buildTemplateSegment(segmentExpression, format);
                if (segment != null)
                {
                    return segment;
                }
            }
            // When no builder accepts the text, an empty literal segment is returned instead of
            // null, so callers always get a segment to evaluate.
            return new _LiteralTemplateSegment("");
        }
    }
}
