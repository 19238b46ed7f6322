/*
 * Plot text option whose only addition is clone, which builds an empty copy with the same strict
 * mode, lets the base helper copy the text settings, then reapplies the raw option.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options {
    public class _PlotConfigTextOption : _BasePlotConfigTextOption, IPlotConfigTextOption {

        public _PlotConfigTextOption(JsonElement? option = null, bool? strictMode = null)
            : base(option, strictMode) {
        }

        public IPlotConfigTextOption clone() {
            var textOption = new _PlotConfigTextOption(null, this._strictMode);
            this._copyPlotConfigTextTo(textOption);
            textOption._setOption(this.option());

            return textOption;
        }
    }

}
