/*
 * Maps a JSON boolean to a bin option. True yields a new bin option with no source element and the
 * context's strict mode. False yields null.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanBinOptionConverter : _BaseJsonBooleanConverter<IBinOption> {
        public _JsonBooleanBinOptionConverter(bool strictMode) : base(strictMode) {
        }

        public override IBinOption _fromJson(JsonElement json, IJsonDeserializerContext context){
            if (json.GetBoolean()) {
                return new _BinOption(null, context._strictMode);
            }
            return null;
        }
    }
}
