/*
 * A data-label option whose settings come from _BaseDataLabelOption. clone builds a new instance
 * with the same strict mode, reapplies this option's JSON, then calls _copyDataLabelTo on it.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _DataLabelOption : _BaseDataLabelOption, ICloneable<IDataLabelOption>
    {
        public _DataLabelOption(
            System.Text.Json.JsonElement? option = null,
            bool? strictMode = null) :
            base(option, strictMode)
        {
        }

        public IDataLabelOption clone()
        {
            var option = new _DataLabelOption(null, this._strictMode);
            option._setOption(this.option());
            this._copyDataLabelTo(option);
            return option;
        }
    }
}
