/*
 * Plot text option that hands the JSON element and strictMode straight to its base; clone makes an
 * empty copy, copies the text settings into it, then sets the stored option.
 */
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _PlotConfigTextOption : _BasePlotConfigTextOption, IPlotConfigTextOption
    {
        public _PlotConfigTextOption(JsonElement? option = null, bool? strictMode = null) : base(option, strictMode)
        {
        }

        public IPlotConfigTextOption clone()
        {
            var clone = new _PlotConfigTextOption(null, _strictMode);
            _copyPlotConfigTextTo(clone);
            clone._setOption(option());
            return clone;
        }
    }
}
