/*
 * Plain holder pairing a legend view with a rectangle and a margin option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendRect
    {
        public IRectangle rect { get; set; }

        public ILegendView view { get; set; }

        public IMarginOption margin { get; set; }
    }
}
