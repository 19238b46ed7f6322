/*
 * Declares a generic test that takes one value and returns true or false.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate bool PredicateCallback<T>(T value);
}
