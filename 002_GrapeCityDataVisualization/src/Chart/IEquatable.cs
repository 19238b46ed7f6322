/*
 * Equality contract in the Chart namespace with equalsWith against another T.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IEquatable<T>
    {
        bool equalsWith(T other);
    }
}
