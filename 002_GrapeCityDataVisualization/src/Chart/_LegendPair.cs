using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The legend option picked for the legend of the given type of a plot.
    /// </summary>
    internal class _LegendPair
    {
        public _LegendPair(IPlotDefinition plotDefinition, LegendType type, ILegendOption option)
        {
            this.plotDefinition = plotDefinition;
            this.type = type;
            this.option = option;
        }

        public IPlotDefinition plotDefinition { get; private set; }

        public LegendType type { get; private set; }

        public ILegendOption option { get; private set; }
    }
}
