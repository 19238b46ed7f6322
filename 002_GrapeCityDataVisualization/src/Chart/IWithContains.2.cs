/*
 * Declares a test of whether a point given as x and y lies inside the object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithContains
    {
        bool _contains(double x, double y);
    }
}
