/*
 * Handles a boolean given where a palette item list is expected. The boolean's value is ignored
 * and an empty list is produced, but only when strict mode is off.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using static GrapeCity.DataVisualization.Options._JsonValueFunctions;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanPaletteItemOptionArrayConverter : _JsonDeserializerConverter<List<IPaletteItemOption>> {
        public _JsonBooleanPaletteItemOptionArrayConverter(bool strictMode) : base(strictMode) {
        }

        /// <summary>
        /// Non-boolean input returns false without reporting anything. A boolean is rejected with
        /// Invalid_PaletteOption unless the context's strict mode is false.
        /// </summary>
        public override bool _canConvert(System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            if (_isJsonBoolean(json)) {
                if (context._strictMode != false || context._strictMode == true) {
                    _processError(json, context, ErrorCode.Invalid_PaletteOption);
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Both true and false give an empty list, because this method never reads the JSON value.
        /// </summary>
        public override List<IPaletteItemOption> _fromJson(System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            return new List<IPaletteItemOption>();
        }
    }
}
#pragma warning restore 1591
