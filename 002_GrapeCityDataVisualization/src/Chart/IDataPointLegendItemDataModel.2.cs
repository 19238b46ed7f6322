/*
 * Declares a legend item tied to one data point key, which returns that key and its related point
 * views.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IDataPointLegendItemDataModel : ILegendItemDataModel, IStyleLegendItem, IColorLegendItem
	{
		DataValueType _dataPointKey();
		List<IPointView> _getRelatedPointViews();
	}
}
