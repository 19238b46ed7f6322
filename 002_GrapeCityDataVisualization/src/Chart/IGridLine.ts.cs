/*
 * Queryable source that returns the grid line models as a list.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IGridLine : IQueryInterface
    {
        List<IGridLineModel> gridLines();
    }
}
