/*
 * Clones plot-config tooltip options, using the source's own clone() when it has one and otherwise
 * building a new _PlotConfigTooltipOption from the raw JSON, strict-mode flag and each field.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PlotConfigTooltipOptionCloneMarker : ICloneMaker<IPlotConfigTooltipOption>
    {
        public static readonly _PlotConfigTooltipOptionCloneMarker _plotConfigTooltipOptionCloneMarker =
            new _PlotConfigTooltipOptionCloneMarker();

        public IPlotConfigTooltipOption _cloneOf(IPlotConfigTooltipOption other)
        {
            if (other is ICloneable<IPlotConfigTooltipOption>)
                return ((ICloneable<IPlotConfigTooltipOption>)other).clone();
            var strictMode = other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null;
            var des = new _PlotConfigTooltipOption(null, strictMode)
            {
                _option = other.option(),
                scope = other.scope,
                template = other.template,
                style = other.style == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(other.style),
                textStyle = other.textStyle == null ? null : _TextStyleOptionCloneMarker._textStyleOptionCloneMarker._cloneOf(other.textStyle),
            };
            return des;
        }
    }
}
