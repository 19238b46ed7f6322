/*
 * Declares a parameterless callback delegate that returns nothing.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate void ICallback();
}
