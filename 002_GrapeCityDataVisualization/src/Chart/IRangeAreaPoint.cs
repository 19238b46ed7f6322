/*
 * An x/y located point that reports whether its range is negative.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRangeAreaPoint :IXyLocation
    {
        bool _hasNegativeRange();
    }
}
