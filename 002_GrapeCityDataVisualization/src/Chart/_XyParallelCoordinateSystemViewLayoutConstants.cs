/*
 * Shared layout constants: default axis-title gap and minimum plot-area fraction.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _XyParallelCoordinateSystemViewLayoutConstants
    {
        public const double _titleGap = 15;

        public const double _minInnerPlotAreaWidthOrHeight = 0.25;
    }
}
