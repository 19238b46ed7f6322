/*
 * Supplies the list of grid line models.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IGridLine : IQueryInterface
    {
        List<IGridLineModel> gridLines();
    }
}
