// Plain copy, moved unchanged from BridgeTS.cs (by way of BridgeTS.out.cs); the other copy in _EqualsTo.cs reads hidden constants.
using System.Linq;
using System;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	///Represents the equalsTo filter.
	///</summary>
	public class _EqualsTo: GrapeCity.DataVisualization.Chart.IFilterFunction
	{
/// <summary>
///The key.
///</summary>
		public const string _key="equalsTo";
/// <summary>
///Verifies if the value can be accepted for filter.
///</summary>
		public Boolean isValidateValue(GrapeCity.DataVisualization.Options.DataValueType value)
		{
			return true;
		}
/// <summary>
///Filters the data item.
///</summary>
		public Boolean filter(GrapeCity.DataVisualization.Options.DataValueType leftValue,GrapeCity.DataVisualization.Options.DataValueType rightValue,GrapeCity.DataVisualization.Chart.IFilterConfig config)
		{
			if(_DataValueTypeUtility._isString(leftValue)&&_DataValueTypeUtility._isString(rightValue))
			{
				string leftText=_FilterUtility._toString(leftValue,config);
				string rightText=_FilterUtility._toString(rightValue,config);
				return leftText==rightText;
			}
			if(_DataValueTypeUtility._isNumber(leftValue)&&_DataValueTypeUtility._isNumber(rightValue))
			{
				Double lv=_DataValueTypeUtility._toNumber(leftValue);
				Double rv=_DataValueTypeUtility._toNumber(rightValue);
				if(TypeScript.Functions.isNaN(lv))
				{
					if(TypeScript.Functions.isNaN(rv))
					{
						return true;
					}
				}
			}
			return leftValue==rightValue;
		}
/// <summary>
///The default filter function.
///</summary>
		public static readonly _EqualsTo _defaultFilter=new _EqualsTo();
	}
}
