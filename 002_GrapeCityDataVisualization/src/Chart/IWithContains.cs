/*
 * Tests whether the point x, y lies inside an object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithContains
    {
        bool _contains(double x, double y);
    }
}
