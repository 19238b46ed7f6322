/*
 * Converts JSON strings that match a pattern into value options, with configurable handling of the
 * empty string. _canConvert gates input before _fromJson runs. Non-strings are rejected, and empty
 * strings are accepted except when they are disallowed and strict mode is explicitly on. Other
 * strings go to the base pattern check. _fromJson then turns an empty string into null and hands
 * every other string to the subclass's _createValueOption.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public abstract class _BaseJsonStringValueOptionConverter : _BaseJsonStringPatternConverter<IValueOption>
    {
        /// <summary>
        /// When true, an empty string is a valid input that deserializes to null and appears as its
        /// own alternative in the generated schema.
        /// </summary>
        private readonly bool _acceptEmptyString;

        public _BaseJsonStringValueOptionConverter(bool strictMode, string pattern, bool acceptEmptyString = true)
            : base(strictMode, pattern, true)
        {
            this._acceptEmptyString = acceptEmptyString;
        }

        protected abstract IValueOption _createValueOption(JsonElement json, IJsonDeserializerContext context);

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (!_JsonElementExtension._isString(json))
            {
                return false;
            }
            if (_JsonElementExtension._getString(json).Length == 0)
            {
                if (!this._acceptEmptyString)
                {
                    var strictMode = context._strictMode;
                    // A null strict mode counts as lenient here, so a disallowed empty string is
                    // still accepted without an error being reported.
                    if (strictMode.HasValue && strictMode.Value)
                    {
                        _processError(json, context, ErrorCode.EmptyStringNotAllowed);
                        return false;
                    }
                }
                return true;
            }
            return base._canConvert(json, context);
        }

        public override IValueOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (_JsonElementExtension._getString(json).Length == 0)
            {
                return null;
            }
            return this._createValueOption(json, context);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            // The schema becomes an anyOf of the literal empty string and the base pattern schema,
            // matching what _canConvert accepts.
            if (this._acceptEmptyString)
            {
                var descriptions = new List<IJsonSchemaDescription>();
                descriptions.push(new _JsonSchemaStringEnumDescription(new List<string> { "" }));
                descriptions.push(base._createJsonSchemaDescription());
                return new _JsonSchemaAnyOfDescription(descriptions);
            }
            return base._createJsonSchemaDescription();
        }
    }
}
