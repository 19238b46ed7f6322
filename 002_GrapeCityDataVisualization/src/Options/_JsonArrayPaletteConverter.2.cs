/*
 * Converts a JSON array of palette strings into a list. Both the check and the conversion go to an
 * inner string-array converter created with the same strict-mode flag, so palette input follows
 * exactly the string-array rules.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Collections.Generic;
    using System.Text.Json;
    using GrapeCity.DataVisualization.Chart;
    using GrapeCity.DataVisualization.TypeScript;

    public class _JsonArrayPaletteConverter : _JsonDeserializerConverter<List<string>>
    {
        private readonly _JsonArrayStringArrayConverter _jsonArrayStringArrayConverter;

        public _JsonArrayPaletteConverter(bool strictMode) : base(strictMode)
        {
            // The inner converter is built once per instance and reused for every check and
            // conversion.
            this._jsonArrayStringArrayConverter = new _JsonArrayStringArrayConverter(strictMode, true);
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            return this._jsonArrayStringArrayConverter._canConvert(json, context);
        }

        public override List<string> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            return this._jsonArrayStringArrayConverter._fromJson(json, context);
        }
    }
}
