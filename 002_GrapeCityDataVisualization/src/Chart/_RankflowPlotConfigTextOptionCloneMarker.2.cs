/*
 * Copies rankflow text options. An option that can clone itself does so. Otherwise a new rankflow
 * text option is built with the same strict mode and is filled field by field. A shared static
 * instance is provided for callers.
 */
using System;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowPlotConfigTextOptionCloneMarker : ICloneMaker<IRankflowPlotConfigTextOption>
    {

        public IRankflowPlotConfigTextOption _cloneOf(IRankflowPlotConfigTextOption other)
        {
            if (other is ICloneable<IRankflowPlotConfigTextOption>)
                return ((ICloneable<IRankflowPlotConfigTextOption>)other).clone();

            // No raw option is given here; it is copied by _setOption below. Strict mode is null
            // when the source does not implement IOptionStrictMode.
            _RankflowPlotConfigTextOption clone = new _RankflowPlotConfigTextOption(null, (other as IOptionStrictMode)?._strictMode);

            // The shared plot-config text clone marker copies the common text fields first, then
            // the rankflow-only fields follow.
            _PlotConfigTextOptionCloneMarker._plotConfigTextOptionCloneMarker._copy(other, clone);

            clone.showNullRankflowLabel = other.showNullRankflowLabel;
            clone.height = other.height;
            clone.width = other.width;
            clone._setOption(other.option());

            return clone;
        }

        public static readonly _RankflowPlotConfigTextOptionCloneMarker _rankflowPlotConfigTextOptionCloneMarker =
                   new _RankflowPlotConfigTextOptionCloneMarker();
    }
}
