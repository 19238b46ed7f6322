/*
 * Declares an itemized legend data model that maps each data point key to the list of point views
 * under that key.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IDataPointItemizedLegendDataModel : IItemizedLegendDataModel, ILegendDataModel
	{
		_Map<DataValueType, List<IPointView>> _dataPointKeysMap { get; }
	}
}
