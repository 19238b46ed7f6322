// Plain copy, moved unchanged from BridgeTS.cs (by way of BridgeTS.out.cs); the other copy in _LessThanOrEqualsTo.cs reads hidden constants.
using System.Linq;
using System;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	///Represents the lessThanOrEqualsTo filter.
	///</summary>
	public class _LessThanOrEqualsTo: GrapeCity.DataVisualization.Chart.IFilterFunction
	{
/// <summary>
///The key.
///</summary>
		public const string _key="lessThanOrEqualsTo";
/// <summary>
///Verifies if the value can be accepted for filter.
///</summary>
		public Boolean isValidateValue(GrapeCity.DataVisualization.Options.DataValueType value)
		{
			if(_DataValueTypeUtility._isNumber(value))
			{
				return true;
			}
			return false;
		}
/// <summary>
///Filters the data item.
///</summary>
		public Boolean filter(GrapeCity.DataVisualization.Options.DataValueType leftValue,GrapeCity.DataVisualization.Options.DataValueType rightValue,GrapeCity.DataVisualization.Chart.IFilterConfig config)
		{
			if(!_DataValueTypeUtility._isNumber(rightValue))
			{
				return true;
			}
			if(_DataValueTypeUtility._isNumber(leftValue)&&_DataValueTypeUtility._isNumber(rightValue))
			{
				Double leftNum=_DataValueTypeUtility._toNumber(leftValue);
				Double rightNum=_DataValueTypeUtility._toNumber(rightValue);
				return leftNum<=rightNum;
			}
			return false;
		}
/// <summary>
///The default filter function.
///</summary>
		public static readonly _LessThanOrEqualsTo _defaultFilter=new _LessThanOrEqualsTo();
	}
}
