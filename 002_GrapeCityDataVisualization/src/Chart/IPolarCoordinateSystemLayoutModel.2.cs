/*
 * Layout model for a polar coordinate system that receives its radius and its center.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolarCoordinateSystemLayoutModel : IQueryInterface
    {
        void _setRadius(double value);
        void _setCenter(IPoint value);
    }
}
