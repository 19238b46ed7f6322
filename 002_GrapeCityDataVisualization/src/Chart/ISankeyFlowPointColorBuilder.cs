/*
 * Point color builder that makes a flow gradient from source and target colors.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyFlowPointColorBuilder : IPointColorBuilder
    {
        IColor _createFlowGradientColor(IColor sourceColor, IColor targetColor);
    }
}
