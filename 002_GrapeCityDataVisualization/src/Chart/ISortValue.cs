/*
 * Supplies the value an item is sorted by.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	internal interface ISortValue
	{
		DataValueType _getSortValue();
	}
}
