using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A polyline holding origin x and y lists and control point lists.
    /// </summary>
    public interface ICubicBezierCurve : IPolyline
    {
        // controlPoints 是由多条由两个点组成的三阶贝塞尔曲线组成
        List<double> _originXs { get; }
        List<double> _originYs { get; }
        List<List<double>> _controlPoints { get; }
    }
}
