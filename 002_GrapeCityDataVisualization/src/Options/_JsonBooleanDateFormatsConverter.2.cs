/*
 * Maps a boolean date-formats setting to a list. A falsy value gives an explicit empty list, while
 * a truthy value gives null. Only a false-like input therefore produces a list at all.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using static GrapeCity.DataVisualization.Options._JsonValueFunctions;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanDateFormatsConverter : _BaseJsonBooleanConverter<List<string>> {
        public _JsonBooleanDateFormatsConverter(bool strictMode) : base(strictMode) {
        }

        public override List<string> _fromJson( System.Text.Json.JsonElement  json, IJsonDeserializerContext context) {
            if (!isTruthy(json)) {
                return new List<string>();
            }

            return null;
        }
    }
}
#pragma warning restore 1591
