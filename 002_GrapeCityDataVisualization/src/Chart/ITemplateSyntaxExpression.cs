/*
 * Template syntax expression split into an ordered list of template segments.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 模板语法分段。
    /// </summary>
    public interface ITemplateSyntaxExpression : ISyntaxExpression
    {
        List<ITemplateSegment> segments { get; }
    }
}
