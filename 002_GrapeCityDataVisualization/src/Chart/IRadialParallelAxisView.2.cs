/*
 * Parallel axis placed on a circle, given by center, radius and degree.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialParallelAxisView :
        IParallelAxisView1,
        IView, IQueryInterface
    {
        IPoint _center { get; set; }
        double _radius { get; set; }
        double _degree { get; set; }
    }
}
