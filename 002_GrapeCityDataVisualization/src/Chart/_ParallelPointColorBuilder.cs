/*
 * Chooses a parallel point's colour by fallback: the legend colour first, then the series colour,
 * then the palette's default colour. Point views that are not parallel point views are rejected
 * with ParallelSeriesExpectedError.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelPointColorBuilder<TPointView> : _PointColorBuilder<TPointView> where TPointView : IParallelPointView
    {
        protected override TPointView _toPointView(IPointView pointView)
        {
            if (pointView is IParallelPointView)
            {
                return (TPointView)pointView;
            }
            throw new RuntimeError(ErrorCode.ParallelSeriesExpectedError);
        }
        /// <summary>
        /// Each step runs only when the earlier source gave null, so a legend colour always wins
        /// over the series colour.
        /// </summary>
        protected override IColor _calculateColor(TPointView pointView)
        {
            var color = pointView._getLegendColor();
            if (color == null)
            {
                color = pointView._getParallelSeriesView()._getSeriesColor();
            }
            if (color == null)
            {
                color = pointView._getPlotView()._getDefinition()._getPaletteColorProvider()._defaultColor();
            }
            return color;
        }
    }
}
