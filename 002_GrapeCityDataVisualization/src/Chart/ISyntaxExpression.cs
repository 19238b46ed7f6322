namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 表示一个语法表达式。
    /// </summary>
    public interface ISyntaxExpression
    {
        /// <summary>
        /// 获取当前语法树的表达式。
        /// </summary>
        string syntaxExpression { get; }
    }
}
