/*
 * Keeps a process-wide registry of template segment builders and turns a segment expression into a
 * segment object. The first call to the synchronized factory creates the shared instance, seeded
 * with the token builder followed by the Excel builder, and later calls return that same instance.
 * _templateSegment asks each builder that _objects yields, in turn, and keeps the first non-null
 * segment, so a builder declines an expression by returning null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
 
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInTemplateSegmentBuilderCollection : _BuildInObjectCollection<ITemplateSegmentBuilder>
    {
        static _BuildInTemplateSegmentBuilderCollection _buildInTemplateSegmentBuilders_ = null;
        public const string _pluginType = "TemplateSegmentBuilder";

        /// <summary>
        /// Synchronized so that two threads making the first call at the same time cannot create
        /// two instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInTemplateSegmentBuilderCollection _defaultBuildInTemplateSegmentBuilders()
        {
            if (_buildInTemplateSegmentBuilders_ == null)
            {
                _buildInTemplateSegmentBuilders_ = new _BuildInTemplateSegmentBuilderCollection(new List<ITemplateSegmentBuilder>()
                {
                    _TokenTemplateSegmentBuilder._defaultTemplateSegmentBuilder(),
                    _ExcelTemplateSegmentBuilder._defaultTemplateSegmentBuilder()
                }, _BuildInTemplateSegmentBuilderCollection._pluginType);
            }
            return _buildInTemplateSegmentBuilders_;
        }

        public _BuildInTemplateSegmentBuilderCollection(List<ITemplateSegmentBuilder> objects, string type) : base(objects, type)
        { 

        }

        /// <summary>
        /// Accepts only plugins that implement ITemplateSegmentBuilder; any other plugin maps to
        /// null.
        /// </summary>
        protected override ITemplateSegmentBuilder _convert(IPlugin plugin)
        {
            if (plugin is ITemplateSegmentBuilder)
            {
                return plugin as ITemplateSegmentBuilder;
            }

            return null;
        }

        /// <summary>
        /// Never returns null: when no builder accepts the expression, a literal segment over an
        /// empty string is returned, so callers need no null check.
        /// </summary>
        public ITemplateSegment _templateSegment(string segmentExpression, string format, List<IConfigPluginOption> pluginOptions = null, PluginCollection pluginCollection = null)
        {
            ITemplateSegment templateSegment = null;
            ICollection<_BuildInObjectInfo<ITemplateSegmentBuilder>> collection = _objects(pluginOptions, pluginCollection);

            foreach (_BuildInObjectInfo<ITemplateSegmentBuilder> info in collection)
            {
                templateSegment = info.item.buildTemplateSegment(segmentExpression, format);
                if (templateSegment != null)
                {
                    return templateSegment;
                }
            }

            return new _LiteralTemplateSegment("");
        }
    }
}
