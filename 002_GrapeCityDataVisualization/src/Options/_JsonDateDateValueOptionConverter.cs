/*
 * Converts a JSON date into a value option of type Date. First _canConvert checks that the element
 * is a date and that its time is not NaN. If not, it reports ValueOption_DataType_Required and
 * rejects the element. Then _fromJson stores the date's numeric time as the value.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonDateDateValueOptionConverter : _JsonDeserializerConverter<IValueOption> {
        public _JsonDateDateValueOptionConverter(bool strictMode) : base(strictMode){
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context){
            if (_JsonElementExtension._isDate(json) && !double.IsNaN(_JsonElementExtension._getDate(json).getTime())){
                return true;
            }
            _processError(json, context, ErrorCode.ValueOption_DataType_Required);
            return false;
        }

        public override IValueOption _fromJson(JsonElement json, IJsonDeserializerContext context) {
            var valueOption = new _ValueOption(null, context._strictMode);
            valueOption._setOption(json);
            // Type and value are assigned after _setOption. Anything _setOption writes to these
            // two properties is therefore replaced by the date type and its time.
            valueOption.type = ValueOptionType.Date;
            valueOption.value = _JsonElementExtension._getDate(json).getTime();
            return valueOption;
        }
    }
}
