/*
 * Graphics shape given by x and y lists that also implements IWithContains.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolygonGraphicsShape : IGraphicsShape, IWithContains
    {
        List<double> _getXs();
        List<double> _getYs();
    }
}
