/*
 * Decides whether a data item's field value passes a filter, and turns values into text for filter
 * comparisons. The filter rejects only numbers below zero, and the text helper lowercases when the
 * config asks to ignore case.
 */
using System.Linq;
using System;

class _NonNegativeValueFilter: GrapeCity.DataVisualization.Chart.IFilter,GrapeCity.DataVisualization.Chart.IQueryInterface
{
	public bool filter(Object itemData,String fieldName)
	{
		GrapeCity.DataVisualization.Options.DataValueType dv=GrapeCity.DataVisualization.Chart._DataItemExtension._dataValue(itemData,fieldName);
		if(GrapeCity.DataVisualization.Chart.DataValueTypeExtension._isNumber(dv))
		{
			// A number passes only when it is zero or more, so -1 is dropped and 0 is kept.
			return GrapeCity.DataVisualization.Chart.DataValueTypeExtension._numberOf(dv)>=0;
		}
		// Values that are not numbers always pass.
		return true;
	}
	public GrapeCity.DataVisualization.Chart.IQueryInterface queryInterface(String name)
	{
		// Returns null for every name.
		return null;
	}
	public static _NonNegativeValueFilter _defaultFilter=new _NonNegativeValueFilter();
}
namespace GrapeCity.DataVisualization.Chart
{
/// <summary>
///Defines helper methods for filtering data items.
///</summary>
	public class _FilterUtility
	{
/// <summary>
///Returns a string from the value by the specified filter config
///</summary>
		public static string _toString(GrapeCity.DataVisualization.Options.DataValueType value,GrapeCity.DataVisualization.Chart.IFilterConfig config)
		{
			string text=value.toString();
			if(config!=null)
			{
				// A null config leaves the text unchanged; with _ignoreCase set, "ABC" becomes
				// "abc".
				if(config._ignoreCase)
				{
					text=TypeScript.StringExtension.toLowerCase(text);
				}
			}
			return text;
		}
	}
}
