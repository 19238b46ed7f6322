/*
 * Converts a JSON number into a font size string. Conversion is accepted only when the context has
 * a strict mode set, and negative sizes are rejected.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonNumberFontSizeConverter : _BaseJsonNumberConverter<string>{
        public _JsonNumberFontSizeConverter(bool strictMode) : base(strictMode){
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context){
            if (base._canConvert(json, context)){
                var value = json.GetDouble();
                var strictMode = context._strictMode;
                // A null strict mode falls through to return false without reporting an error.
                // With strict mode set, either true or false, a negative value reports
                // FontSize_ValueError, and zero or more is accepted.
                if(strictMode != null){
                    if(value < 0){
                        _processError(json, context, ErrorCode.FontSize_ValueError);
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        public override string _fromJson(JsonElement json, IJsonDeserializerContext context){
            // The accepted number is returned in its string form, so a size of 12 is turned into
            // text rather than kept numeric.
            return json.GetDouble().toString();
        }

        protected override IJsonSchemaNumberDescription _createJsonSchemaDescription(){
            return new _JsonSchemaNumberDescription(0, null, false, false);
        }
    }
}
