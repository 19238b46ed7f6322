/*
 * Step-line polyline that keeps the original x and y lists and a type string.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IStepLine:IPolyline
    {
        List<double> _originXs { get; }
        List<double> _originYs { get; }

        string _type { get; }
    }
}
