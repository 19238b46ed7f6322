/*
 * Concrete data label option that adds cloning to _BaseDataLabelOption and leaves deserialization
 * to the base constructor.
 */
using GrapeCity.DataVisualization.Chart;
using System;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _DataLabelOption : _BaseDataLabelOption, ICloneable<IDataLabelOption>
    {
        public _DataLabelOption(JsonElement? option = null, bool? strictMode = null) : base(option, strictMode)
        {
        }

        public IDataLabelOption clone()
        {
            // The clone starts from no JSON but keeps the same strict mode. It then takes the raw
            // option and the label properties copied by the base class.
            var dataLabel = new _DataLabelOption(null, _strictMode);
            dataLabel._setOption(option());
            _copyDataLabelTo(dataLabel);
            return dataLabel;
        }
    }
}
