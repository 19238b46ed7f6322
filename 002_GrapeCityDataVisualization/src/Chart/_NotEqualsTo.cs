/*
 * Inequality filter that accepts any comparison value and mirrors the equality filter. Strings
 * compare by content, case-folded when configured; two NaN numbers are caught explicitly; every
 * other pair falls to inequality on the value wrappers.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _NotEqualsTo : _BaseFilterFunction, IFilterFunction
	{
		public const string _key = "notEqualsTo";

		public static readonly _NotEqualsTo _defaultFilter = new _NotEqualsTo();

		public override bool isValidateValue(Options.DataValueType value)
		{
			return dp.a(1) != 0;
		}

		public override bool filter(Options.DataValueType leftValue, Options.DataValueType rightValue, IFilterConfig config)
		{
			if (_DataValueTypeUtility._isString(leftValue) && _DataValueTypeUtility._isString(rightValue))
			{
				// Example: "Sales" and "sales" with ignoreCase both become "sales", so they are
				// not reported as different.
				var leftValueStr = _toString(_DataValueTypeUtility._toString(leftValue), config);
				var rightValueStr = _toString(_DataValueTypeUtility._toString(rightValue), config);

				return leftValueStr != rightValueStr;
			}

			if (_DataValueTypeUtility._isNumber(leftValue) && _DataValueTypeUtility._isNumber(rightValue))
			{
				var leftValueNumber = _DataValueTypeUtility._toNumber(leftValue);
				var rightValueNumber = _DataValueTypeUtility._toNumber(rightValue);


				// A pair of NaNs is settled here, since NaN never equals itself numerically. Other
				// number pairs continue to the final wrapper comparison, not to a comparison of
				// the converted doubles.
				if (Functions.isNaN(leftValueNumber) && Functions.isNaN(rightValueNumber))
				{
					return dp.a(0) != 0;
				}
			}

			return leftValue != rightValue;
		}
	}
}
