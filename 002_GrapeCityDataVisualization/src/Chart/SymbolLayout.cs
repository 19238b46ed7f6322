/*
 * Lists two symbol layout modes, Zoom as 0 and Stretch as 1.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public enum SymbolLayout
    {
        Zoom,
        Stretch
    }
}
