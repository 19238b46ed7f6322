/*
 * Concrete data point style option that adds cloning to _BaseDataPointStyleOption and leaves
 * deserialization to the base constructor.
 */
using GrapeCity.DataVisualization.Chart;
using System;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _DataPointStyleOption : _BaseDataPointStyleOption, ICloneable<IDataPointStyleOption>
    {
        public _DataPointStyleOption(JsonElement? option = null, bool? strictMode = null) : base(option, strictMode)
        {
        }

        public IDataPointStyleOption clone()
        {
            // The clone uses no JSON but keeps the same strict mode. It gets the raw option first
            // and then the style properties copied by the base class.
            var dataPointStyle = new _DataPointStyleOption(null, _strictMode);
            dataPointStyle._setOption(option());
            _copyDataPointStyleTo(dataPointStyle);
            return dataPointStyle;
        }
    }
}
