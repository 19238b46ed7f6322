/*
 * Point data model that adds an extends dictionary mapping string keys to data values.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointDataModel : IDataModel, IQueryInterface
    {
        Dictionary<string, DataValueType> extends { get; }
    }
}
