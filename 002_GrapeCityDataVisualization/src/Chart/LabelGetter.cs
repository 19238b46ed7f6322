/*
 * Declares a parameterless callback that produces a label string when called.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate string LabelGetter();
}
