/*
 * Declares a builder that makes an IAxisScalePolicy for an axis model and a scale type.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisScalePolicyBuilder : IQueryInterface
    {
        IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, ValueScaleType scaleType);
    }
}
