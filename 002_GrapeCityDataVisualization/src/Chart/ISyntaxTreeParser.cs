namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 用于解析表达式语法树
    /// </summary>
    internal interface ISyntaxTreeParser
    {
        /// <summary>
        /// 解析表达式。
        /// </summary>
        /// <param name="expression">需解析的表达式字符串。</param>
        /// <returns>解析后的语法树。</returns>
        IExpressionSyntaxTree _parse(string expression);
    }
}
