/*
 * Data for one point. It holds the item dictionary, aggregate values per field, data slices and
 * index, plus a settable filtered flag and an additional kind.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointData : IQueryInterface
    {
        string additionalKind { get; set; }
        bool _filtered { get; set; }
        Dictionary<string, DataValueType> _item();
        DataValueType _getAggregateValue(IDataField dataField, Aggregate aggregate);

        /// <summary>
        /// _dataIndex is a double, not an int, so a caller using it as a list index must convert
        /// it.
        /// </summary>
        double _dataIndex { get; }

        IDataSlices _dataSlices { get; }
    }
}
