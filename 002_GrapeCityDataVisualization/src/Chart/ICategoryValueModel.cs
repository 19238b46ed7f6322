/*
 * One category value with the point models that belong to it.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICategoryValueModel: IQueryInterface
    {
        DataValueType value { get; }
        List<IPointModel> points { get; }
    }
}
