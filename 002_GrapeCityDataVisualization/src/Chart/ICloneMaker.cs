/*
 * Makes a clone of T from another instance.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICloneMaker<T>
    {
        T _cloneOf(T other);
    }
}
