/*
 * Converts a JSON boolean into a style option. True gives a style with stroke null and strokeWidth
 * 1, carrying the context's strict mode. False returns null.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanStyleOptionConverter : _BaseJsonBooleanConverter<IStyleOption>{
        public _JsonBooleanStyleOptionConverter(bool strictMode) : base(strictMode){
        }

        public override IStyleOption _fromJson(JsonElement json, IJsonDeserializerContext context){
            if (json.GetBoolean()) {
                return new _StyleOption(null, context._strictMode){
                    stroke = null,
                    strokeWidth = 1
                };
            }
            return null;
        }
    }
}
