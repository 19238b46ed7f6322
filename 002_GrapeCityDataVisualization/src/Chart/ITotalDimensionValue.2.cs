/*
 * Extends a dimension value with the label text for a total.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITotalDimensionValue : IDimensionValue
    {
        string _getTotalLabel();
    }
}
