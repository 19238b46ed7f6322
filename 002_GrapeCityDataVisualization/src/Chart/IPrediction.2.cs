/*
 * Tests an item of type T and returns a bool.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPrediction<T>
    {
        bool predicate(T item);
    }
}
