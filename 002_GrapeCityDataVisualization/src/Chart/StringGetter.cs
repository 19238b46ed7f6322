/*
 * Declares a parameterless callback returning a string, with the same shape as LabelGetter.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate string StringGetter();
}
