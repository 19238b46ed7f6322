/*
 * Plot definition parameterized by its encodings definition type, so
 * _getGenericEncodingsDefinition returns that type without a cast; TEncodingsDefinition must be a
 * reference type.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IGenericPlotDefinition<TEncodingsDefinition>
        : IPlotDefinition, IWithEncodingsDefinition<TEncodingsDefinition>
            where TEncodingsDefinition : class, IEncodingsDefinition
    {
        TEncodingsDefinition _getGenericEncodingsDefinition();
    }
}
