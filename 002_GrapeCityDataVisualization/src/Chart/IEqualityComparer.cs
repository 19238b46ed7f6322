/*
 * Compares two values of T with _equalsWith, apart from the System version.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IEqualityComparer<T>
    {
        bool _equalsWith(T a, T b);
    }
}
