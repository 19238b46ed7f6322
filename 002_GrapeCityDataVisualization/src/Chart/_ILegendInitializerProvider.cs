using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Provides what a legend is initialized from: the plot it belongs to, its type and its option.
    /// </summary>
    internal interface _ILegendInitializerProvider
    {
        IPlotDefinition plotDefinition { get; }
        LegendType legendType { get; }
        ILegendOption legendOption { get; }
    }
}
