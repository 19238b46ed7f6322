/*
 * Numeric less-than filter: only numbers count as valid comparison values. A non-numeric right
 * value takes the early branch without comparing, and a non-numeric left value takes the closing
 * branch.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _LessThan : _BaseFilterFunction, IFilterFunction
	{
		public const string _key = "lessThan";

		public static readonly _LessThan _defaultFilter = new _LessThan();

		public override bool isValidateValue(Options.DataValueType value)
		{
			if (_DataValueTypeUtility._isNumber(value))
			{
				return dp.a(1) != 0;
			}

			return dp.a(0) != 0;
		}

		public override bool filter(Options.DataValueType leftValue, Options.DataValueType rightValue, IFilterConfig config)
		{
			if (!_DataValueTypeUtility._isNumber(rightValue))
			{
				return dp.a(1) != 0;
			}

			// The right value is already known to be a number here, so only the left value decides
			// this branch.
			if (_DataValueTypeUtility._isNumber(leftValue) && _DataValueTypeUtility._isNumber(rightValue))
			{
				var leftValueNumber = _DataValueTypeUtility._toNumber(leftValue);
				var rightValueNumber = _DataValueTypeUtility._toNumber(rightValue);

				// Example: 2 against 3 gives true, and 3 against 3 gives false.
				return leftValueNumber < rightValueNumber;
			}

			return dp.a(0) != 0;
		}
	}
}
