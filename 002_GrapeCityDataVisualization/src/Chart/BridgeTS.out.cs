// Copies kept out of the build, moved unchanged from BridgeTS.cs: the built copies stand in other files.
using System.Linq;
using System;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	///Represents the beginWith filter.
	///</summary>
	public class _BeginsWith: GrapeCity.DataVisualization.Chart.IFilterFunction
	{
/// <summary>
///The key.
///</summary>
		public const String _key="beginsWith";
/// <summary>
///Verifies if the value can be accepted for filter.
///</summary>
		public Boolean isValidateValue(GrapeCity.DataVisualization.Options.DataValueType value)
		{
			if(bc.g(value))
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
			if(!bc.g(rightValue))
			{
				return true;
			}
			if(bc.g(leftValue)&&bc.g(rightValue))
			{
				String leftText=_FilterUtility._toString(leftValue,config);
				String rightText=_FilterUtility._toString(rightValue,config);
				return TypeScript.StringExtension.startsWith(leftText,rightText);
			}
			return false;
		}
/// <summary>
///The default filter function.
///</summary>
		public static readonly _BeginsWith _defaultFilter=new _BeginsWith();
	}
}

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	///Represents the contains filter.
	///</summary>
	public class _Contains: GrapeCity.DataVisualization.Chart.IFilterFunction
	{
/// <summary>
///The key.
///</summary>
		public const String _key="contains";
/// <summary>
///Verifies if the value can be accepted for filter.
///</summary>
		public Boolean isValidateValue(GrapeCity.DataVisualization.Options.DataValueType value)
		{
			if(bc.g(value))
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
			if(!bc.g(rightValue))
			{
				return true;
			}
			if(bc.g(leftValue)&&bc.g(rightValue))
			{
				String leftText=_FilterUtility._toString(leftValue,config);
				String rightText=_FilterUtility._toString(rightValue,config);
				return TypeScript.StringExtension.includes(leftText,rightText);
			}
			return false;
		}
/// <summary>
///The default filter function.
///</summary>
		public static readonly _Contains _defaultFilter=new _Contains();
	}
}

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	///Represents the doesNotBeginWith filter.
	///</summary>
	public class _DoesNotBeginWith: GrapeCity.DataVisualization.Chart.IFilterFunction
	{
/// <summary>
///The key.
///</summary>
		public const String _key="doesNotBeginWith";
/// <summary>
///Verifies if the value can be accepted for filter.
///</summary>
		public Boolean isValidateValue(GrapeCity.DataVisualization.Options.DataValueType value)
		{
			if(bc.g(value))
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
			if(!bc.g(rightValue))
			{
				return true;
			}
			if(bc.g(leftValue)&&bc.g(rightValue))
			{
				String leftText=_FilterUtility._toString(leftValue,config);
				String rightText=_FilterUtility._toString(rightValue,config);
				return !TypeScript.StringExtension.startsWith(leftText,rightText);
			}
			return false;
		}
/// <summary>
///The default filter function.
///</summary>
		public static readonly _DoesNotBeginWith _defaultFilter=new _DoesNotBeginWith();
	}
}

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	///Represents the doesNotContain filter.
	///</summary>
	public class _DoesNotContain: GrapeCity.DataVisualization.Chart.IFilterFunction
	{
/// <summary>
///The key.
///</summary>
		public const String _key="doesNotContain";
/// <summary>
///Verifies if the value can be accepted for filter.
///</summary>
		public Boolean isValidateValue(GrapeCity.DataVisualization.Options.DataValueType value)
		{
			if(bc.g(value))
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
			if(!bc.g(rightValue))
			{
				return true;
			}
			if(bc.g(leftValue)&&bc.g(rightValue))
			{
				String leftText=_FilterUtility._toString(leftValue,config);
				String rightText=_FilterUtility._toString(rightValue,config);
				return !TypeScript.StringExtension.includes(leftText,rightText);
			}
			return false;
		}
/// <summary>
///The default filter function.
///</summary>
		public static readonly _DoesNotContain _defaultFilter=new _DoesNotContain();
	}
}

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	///Represents the doesNotEndWith filter.
	///</summary>
	public class _DoesNotEndWith: GrapeCity.DataVisualization.Chart.IFilterFunction
	{
/// <summary>
///The key.
///</summary>
		public const String _key="doesNotEndWith";
/// <summary>
///Verifies if the value can be accepted for filter.
///</summary>
		public Boolean isValidateValue(GrapeCity.DataVisualization.Options.DataValueType value)
		{
			if(bc.g(value))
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
			if(!bc.g(rightValue))
			{
				return true;
			}
			if(bc.g(leftValue)&&bc.g(rightValue))
			{
				String leftText=_FilterUtility._toString(leftValue,config);
				String rightText=_FilterUtility._toString(rightValue,config);
				return !TypeScript.StringExtension.endsWith(leftText,rightText);
			}
			return false;
		}
/// <summary>
///The default filter function.
///</summary>
		public static readonly _DoesNotEndWith _defaultFilter=new _DoesNotEndWith();
	}
}

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	///Represents the endsWith filter.
	///</summary>
	public class _EndsWith: GrapeCity.DataVisualization.Chart.IFilterFunction
	{
/// <summary>
///The key.
///</summary>
		public const String _key="endsWith";
/// <summary>
///Verifies if the value can be accepted for filter.
///</summary>
		public Boolean isValidateValue(GrapeCity.DataVisualization.Options.DataValueType value)
		{
			if(bc.g(value))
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
			if(!bc.g(rightValue))
			{
				return true;
			}
			if(bc.g(leftValue)&&bc.g(rightValue))
			{
				String leftText=_FilterUtility._toString(leftValue,config);
				String rightText=_FilterUtility._toString(rightValue,config);
				return TypeScript.StringExtension.endsWith(leftText,rightText);
			}
			return false;
		}
/// <summary>
///The default filter function.
///</summary>
		public static readonly _EndsWith _defaultFilter=new _EndsWith();
	}
}

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	///Represents the item data slices conditions filter.
	///</summary>
	public class _ItemsDataSlicesConditionsFilter
	{
/// <summary>
///Creates a instance of _ItemsDataSlicesConditionsFilter.
///</summary>
		public _ItemsDataSlicesConditionsFilter(GrapeCity.DataVisualization.Chart.IFilterDefinition filterDefinition) {
			_filterDefinition=filterDefinition;
		}
/// <summary>
///Filters the dataSlices.
///</summary>
		public GrapeCity.DataVisualization.Chart._ItemsDataSlices _filter(GrapeCity.DataVisualization.Chart._ItemsDataSlices dataSlices)
		{
			Boolean filter(Int32 index)
			{
				Boolean? result=_filter(_filterDefinition,TypeScript.ArrayExtension.get(dataSlices._itemsDataSource._items,index));
				if(result.HasValue)
				{
					return result.Value;
				}
				return true;
			}
			if(this._filterDefinition==null)
			{
				return dataSlices;
			}
			else
			{
				System.Collections.Generic.List<Int32> indexes=TypeScript.ArrayExtension.filter(TypeScript.ArrayExtension.slice(dataSlices._indexes),filter);
				return new _ItemsDataSlices(dataSlices._itemsDataSource,indexes);
			}
		}
		private Boolean? _filter(GrapeCity.DataVisualization.Chart.IFilterCondition condition,Object itemData)
		{
			if(condition is GrapeCity.DataVisualization.Chart.IFilterConditions)
			{
				GrapeCity.DataVisualization.Chart.IFilterConditions conditionsGroup=condition as GrapeCity.DataVisualization.Chart.IFilterConditions;
				if(conditionsGroup._conditions.Count==0)
				{
					return null;
				}
				if(conditionsGroup._operator!="or")
				{
					if(condition._operator!="and")
					{
						return null;
					}
				}
				Boolean? collectedResult=null;
				foreach(GrapeCity.DataVisualization.Chart.IFilterCondition cs in conditionsGroup._conditions) {
	Boolean? rs=this._filter(cs,itemData);
	if(rs.HasValue)
	{
		collectedResult=rs;
		if(conditionsGroup._operator=="or"&&collectedResult==false)
		{
			break;
		}
		if(conditionsGroup._operator=="and"&&collectedResult==true)
		{
			break;
		}
	}
}
				return collectedResult;
			}
			else if(condition is GrapeCity.DataVisualization.Chart.IFieldFilterCondition)
			{
				return this._filterCondition(condition as GrapeCity.DataVisualization.Chart.IFieldFilterCondition,itemData);
			}
			return null;
		}
		private Boolean? _filterCondition(GrapeCity.DataVisualization.Chart.IFieldFilterCondition condition,Object itemData)
		{
			String fieldName=condition._dataField._name;
			GrapeCity.DataVisualization.Options.DataValueType leftValue=GrapeCity.DataVisualization.Chart._DataItemExtension._dataValue(itemData,fieldName);
			GrapeCity.DataVisualization.Chart.IFilterFunction function=GrapeCity.DataVisualization.Chart._ItemsFilterFunctions._defaultFilterFunctions._getFilterFunction(condition._operator);
			GrapeCity.DataVisualization.Options.DataValueType rightValue=condition._value;
			if(function!=null)
			{
				if(function.isValidateValue(rightValue))
				{
					return function.filter(leftValue,rightValue,condition._config);
				}
			}
			return null;
		}
		private GrapeCity.DataVisualization.Chart.IFilterDefinition _filterDefinition;
	}
}
