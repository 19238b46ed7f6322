/*
 * Queryable accessor that returns a shape's points as a list.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    internal interface IShapePointsAccesser : IQueryInterface
    {
        List<IPoint> _getPoints();
    }
}
