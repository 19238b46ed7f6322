/*
 * Result of a coordinate system layout: a logical plot rectangle and a plot rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICoordinateSystemLayoutResult
    {
        IRectangle _plotLogicRect { get; }
        IRectangle _plotRect { get; }
    }
}
