/*
 * Variant of IGraphicsShape1 with x and y lists, a style and clipping.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolygonGraphicsShape1 : IGraphicsShape1, IWithStyle, IWithClipping
    {
        List<double> _getXs();
        List<double> _getYs();
    }
}
