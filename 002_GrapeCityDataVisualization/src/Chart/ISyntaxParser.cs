/*
 * Parses an expression string into a syntax expression of type T, which must be a reference type.
 */
namespace GrapeCity.DataVisualization.Chart
{
        internal interface ISyntaxParser<T>
            where T : class, ISyntaxExpression
        {
            /// <summary>
            /// 解析表达式，返回表达式语法树。
            /// </summary>
            /// <param name="expression">需解析的字符串表达式。</param>
            /// <returns></returns>
            T parse(string expression);
        }
}
