/*
 * Base for filter operators: each subclass decides which comparison values suit it and compares a
 * left and right value, and all of them share this case-folding helper driven by the filter
 * configuration.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _BaseFilterFunction : IFilterFunction
  {
    public abstract bool isValidateValue(Options.DataValueType value);

    public abstract bool filter(Options.DataValueType leftValue, Options.DataValueType rightValue, IFilterConfig config);

    /// <summary>
    /// Lowercases only when the configuration asks to ignore case; otherwise the string is returned
    /// unchanged.
    /// </summary>
    protected string _toString(string value, IFilterConfig config)
    {
      if (!config._ignoreCase)
      {
        return value;
      }

      return value.toLowerCase();
    }
  }
}
