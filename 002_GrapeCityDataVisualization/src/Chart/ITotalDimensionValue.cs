/*
 * Dimension value that also supplies a label for its total.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITotalDimensionValue : IDimensionValue
    {
        string _getTotalLabel();
    }
}
