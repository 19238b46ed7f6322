/*
 * Base for filter functions: subclasses supply validation and comparison, while _toString
 * lowercases a string only when the config's ignore-case flag is exactly true, so null means
 * case-sensitive.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.TypeScript;

	public abstract class _BaseFilterFunction : IFilterFunction
	{
		public abstract bool isValidateValue(DataValueType value);

		public abstract bool filter(DataValueType leftValue, DataValueType rightValue, IFilterConfig config);

		protected string _toString(string value, IFilterConfig config)
			=> config._ignoreCase == true ? value.toLowerCase() : value;
	}
}
