/*
 * Data for one point: a settable additionalKind, a filtered flag, an item dictionary, a data index
 * held as a double, data slices, and aggregate lookup by field definition and aggregate.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointData : IPointDataWithItem, IQueryInterface
    {
        string additionalKind { get; set; }
        bool _filtered { get; set; }
        Dictionary<string, DataValueType> _item();
        double _dataIndex { get; }
        DataValueType _getAggregateValue(IDataFieldDefinition dataFieldDefinition, Aggregate aggregate);
        IDataSlices _dataSlices { get; }
    }
}
