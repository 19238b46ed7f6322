/*
 * Accepts a JSON boolean where a palette item array is expected, but only outside strict mode. Any
 * accepted boolean becomes an empty palette list.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanPaletteItemOptionArrayConverter : _JsonDeserializerConverter<List<IPaletteItemOption>>{
        public _JsonBooleanPaletteItemOptionArrayConverter(bool strictMode) : base(strictMode){
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context){
            if (_JsonElementExtension._isBoolean(json)) {
                // A null strict mode counts as lenient, the same as false. Only an explicit true
                // reports PaletteItemOption_RequiredProperty and rejects the value. Non-boolean
                // input is rejected without an error.
                if(context._strictMode == null || context._strictMode == false){
                    return true;
                } else {
                    _processError(json, context, ErrorCode.PaletteItemOption_RequiredProperty);
                    return false;
                }
            }
            return false;
        }

        public override List<IPaletteItemOption> _fromJson(JsonElement json, IJsonDeserializerContext context){
            // The boolean's value is ignored, so true and false both give an empty list.
            return new List<IPaletteItemOption>();
        }
    }
}
