/*
 * Implements the "doesNotEndWith" filter: only strings are valid filter values, and a left value
 * passes when it does not end with the right one after both go through the base class's _toString
 * with the filter config.
 */
using GrapeCity.DataVisualization.Options;

using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart;

public class _DoesNotEndWith : _BaseFilterFunction
{
    public const string _key = "doesNotEndWith";
        
    public override bool isValidateValue(DataValueType value)
    {
        if (_DataValueTypeUtility._isString(value))
        {
            return true;
        }
        return false;
    }

    public override bool filter(DataValueType leftValue, DataValueType rightValue, IFilterConfig config)
    {
        // Without a string pattern the filter places no limit, so the value passes.
        if (!_DataValueTypeUtility._isString(rightValue))
        {
            return true;
        }
        if (_DataValueTypeUtility._isString(leftValue) && _DataValueTypeUtility._isString(rightValue))
        {
            var leftString = this._toString(_DataValueTypeUtility._toString(leftValue), config);
            var rightString = this._toString(_DataValueTypeUtility._toString(rightValue), config);

            return !leftString.endsWith(rightString);
        }
        // A non-string left value against a string pattern is rejected, just as in _EndsWith, not
        // accepted as a negation.
        return false;
    }

    public static readonly _DoesNotEndWith _defaultFilter = new _DoesNotEndWith();
}
