using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 模板表达式的片段，用于单个执行对应表达式。
    /// </summary>
    internal interface ITemplateSegment
    {
        /// <summary>
        /// 语法表达式。
        /// </summary>
        ISyntaxExpression syntaxExpression { get; }

        /// <summary>
        /// 格式字符串，允许为空时，使用Prototype.format代替，否则使用Template.defaultFormat。
        /// </summary>
        string format { get; }

        /// <summary>
        /// 执行当前片段的解析。
        /// 若当前片段为字面量（或null），则直接返回；否则解析语法树。
        /// </summary>
        /// <param name="proxy">类型匹配的表达式代理，将根据此代理的数据信息。</param>
        /// <returns>解析后的字符串。</returns>
        string evaluate(ITemplateProxy proxy, List<IConfigPluginOption> pluginOptions,PluginCollection pluginCollection);
    }
}
