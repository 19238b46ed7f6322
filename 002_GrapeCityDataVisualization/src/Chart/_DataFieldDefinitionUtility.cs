/*
 * Offers one static helper that turns a hierarchical field expression into its list of level names
 * by delegating to the escape-aware split.
 */
using System.Collections.Generic;

  using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
  /// <summary>
  /// 将层叠结构的字段表达式按分隔符“/”分割，并支持对字符串中的分隔符进行转义。
  /// </summary>
  public class _DataFieldDefinitionUtility
  {
    public static List<string> _decodeFromHierarchicalFieldExpression(string expression)
    {
      return _EscapedCharacterStringUtility._split(expression, "/");
    }
  }
}
