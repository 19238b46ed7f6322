/*
 * Turns a JSON string into a color stop option and accepts the string only when the shared color
 * utility can parse it. _canConvert runs the base pattern check and then a trial parse. _fromJson
 * parses the same string again, so the two methods must get the same result from
 * _ColorOptionConverterUtility.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringColorStopOptionConverter: _BaseJsonStringPatternConverter<IColorStopOption>{
        public _JsonStringColorStopOptionConverter(bool strictMode, string pattern = null,bool ignoreCase = false):
            base( strictMode, pattern, ignoreCase)
        {
        }
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context){
            if (base._canConvert( json, context )){
                // A null result means the string passed the base check but is not a usable color
                // stop, so the pattern error is recorded before rejecting.
                if (_ColorOptionConverterUtility._toColorStopOptionFromString( json.GetString(), context ) == null ){
                    this._processError( json, context, ErrorCode.PatternNotMatched );
                    return false;
                }
                return true;
            } 
            return false;
        }
        public override IColorStopOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            return _ColorOptionConverterUtility._toColorStopOptionFromString( json.GetString(), context );
        }
        protected override IJsonSchemaDescription _createJsonSchemaDescription(){
            return new _JsonSchemaStringPatternDescription("/^(transparent|none|(#(xxx|xxxxxx|xxxxxxxx)))(,(transparent|none|(#(xxx|xxxxxx|xxxxxxxx)))(,(transparent|none|(#(xxx|xxxxxx|xxxxxxxx))))?)?$/i");
        }
    }
}
