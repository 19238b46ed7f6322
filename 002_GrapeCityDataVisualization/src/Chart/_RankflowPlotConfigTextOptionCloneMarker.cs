/*
 * Copies rankflow text options; a shared static instance is provided for reuse.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowPlotConfigTextOptionCloneMarker : ICloneMaker<IRankflowPlotConfigTextOption>
    {
        public static readonly _RankflowPlotConfigTextOptionCloneMarker _rankflowPlotConfigTextOptionCloneMarker = new _RankflowPlotConfigTextOptionCloneMarker();

        public IRankflowPlotConfigTextOption _cloneOf(IRankflowPlotConfigTextOption other)
        {
            // Options that can clone themselves do so; all others are rebuilt field by field.
            if (other is ICloneable<IRankflowPlotConfigTextOption> cloneable)
            {
                return cloneable.clone();
            }
            else
            {
                // The fallback keeps the strict-mode flag when present, reapplies the raw option,
                // copies the common text fields through the plot text cloner, then copies the
                // rankflow-only width, height and null-label flag.
                var strictMode = (other is IOptionStrictMode value) ? value._strictMode : null;
                var target = new _RankflowPlotConfigTextOption(null, strictMode);
                target._setOption(other.option());
                _PlotConfigTextOptionCloneMarker._plotConfigTextOptionCloneMarker._copy(other, target);
                target.width = other.width;
                target.height = other.height;
                target.showNullRankflowLabel = other.showNullRankflowLabel;
                return target;
            }
        }
    }
}
