/*
 * A data-point style option whose settings come from _BaseDataPointStyleOption. clone builds a new
 * instance with the same strict mode, reapplies this option's JSON, then calls
 * _copyDataPointStyleTo on it.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _DataPointStyleOption : _BaseDataPointStyleOption , ICloneable<IDataPointStyleOption>
    {
        public _DataPointStyleOption(
            JsonElement? option = null,
            bool? strictMode = null) :
            base(option, strictMode)
        {
        }

        public IDataPointStyleOption clone()
        {
            var option = new _DataPointStyleOption(null, this._strictMode);
            option._setOption(this.option());
            this._copyDataPointStyleTo(option);
            return option;
        }
    }
}
