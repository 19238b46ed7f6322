/*
 * Declares a typed accessor that reads and writes a T value on an untyped object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IBinding<T>
    {
        T _getValue(object obj);

        void _setValue(object obj, T value);
    }
}
