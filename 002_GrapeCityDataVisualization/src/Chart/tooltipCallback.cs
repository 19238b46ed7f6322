/*
 * Declares a parameterless callback with no result, used for tooltips.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate void tooltipCallback();
}
