/*
 * Maps a JSON boolean to a list of date format strings, with the mapping inverted compared with
 * the neighbouring boolean converters.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanDateFormatsConverter : _BaseJsonBooleanConverter<List<string>>{
        public _JsonBooleanDateFormatsConverter(bool strictMode) : base(strictMode){
        }

        public override List<string> _fromJson(JsonElement json, IJsonDeserializerContext context){
            // False gives an empty list, while true falls through and returns null.
            if (!json.GetBoolean()) {
                return new List<string>();
            }
            return null;
        }
    }
}
