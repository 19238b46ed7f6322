/*
 * Queryable factory that turns one segment expression, with an optional format, into a template
 * segment.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITemplateSegmentBuilder : IQueryInterface
    {
        /// <summary>
        /// 构建模板分段。
        /// </summary>
        /// <param name="segmentExpression">段表达式。</param>
        /// <param name="format">格式。允许为空，若为空，则使用段默认格式。</param>
        /// <returns>返回构建好的片段。</returns>
        ITemplateSegment buildTemplateSegment(string segmentExpression, string format = null);
    }
}
