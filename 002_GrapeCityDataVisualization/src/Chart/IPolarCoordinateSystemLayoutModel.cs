/*
 * Layout model that is given the radius and center point of a polar coordinate system.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolarCoordinateSystemLayoutModel : IQueryInterface
    {
        void _setRadius(double value);
        void _setCenter(IPoint value);
    }
}
