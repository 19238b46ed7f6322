/*
 * Two polygon graphics shape interfaces that give coordinates as separate x and y lists; the
 * second builds on IGraphicsShape1 and IWithStyle.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolygonGraphicsShape : IGraphicsShape
    {
        List<double> _getXs();
        List<double> _getYs();
    }
    public interface IPolygonGraphicsShape1 : IGraphicsShape1,IWithStyle
    {
        List<double> _getXs();
        List<double> _getYs();
    }
}
