/*
 * Itemized legend data that maps data value keys to lists of point views, so a legend item can
 * reach its points.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataPointItemizedLegendDataModel : IItemizedLegendDataModel, ILegendDataModel, IQueryInterface
    {
        _Map<DataValueType, List<IPointView>> _dataPointKeysMap { get; }
    }
}
