/*
 * Compares two values and returns a double, not an int.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IComparer<T>
    {
        double _compare(T a, T b);
    }
}
