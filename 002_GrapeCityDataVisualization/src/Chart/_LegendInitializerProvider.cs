/*
 * Bundles a plot definition, a legend type and a legend option given to the constructor into one
 * _ILegendInitializerProvider object; the properties can be read by any caller but only set by
 * this class.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _LegendInitializerProvider : _ILegendInitializerProvider
    {
        public IPlotDefinition plotDefinition { get; private set; }
        public LegendType legendType { get; private set; }
        public ILegendOption legendOption { get; private set; }
        public _LegendInitializerProvider(IPlotDefinition plotDefinition, LegendType legendType, ILegendOption legendOption)
        {
            this.plotDefinition = plotDefinition;
            this.legendType = legendType;
            this.legendOption = legendOption;
        }
    }
}
