/*
 * Parallel axis view placed radially by a settable center, radius and degree.
 */
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialParallelAxisView : IParallelAxisView1, IView, IQueryInterface
    {
        IPoint _center { get; set; }
        double _radius { get; set; }
        double _degree { get; set; }
    }
}
