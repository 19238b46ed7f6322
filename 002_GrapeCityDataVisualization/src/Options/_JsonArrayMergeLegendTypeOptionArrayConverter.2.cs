/*
 * Reads a JSON array whose items are strings or objects into merge legend type options. In strict
 * mode, _canConvert checks every item first and reports the first bad one through _processError;
 * outside strict mode only the base check applies. _fromJson then parses strings through the
 * static _fromString of the string converter. It copies objects into new _MergeLegendTypeOption
 * instances and skips any other item.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Collections.Generic;
    using System.Text.Json;
    using GrapeCity.DataVisualization.Chart;
    using GrapeCity.DataVisualization.TypeScript;

    public class _JsonArrayMergeLegendTypeOptionArrayConverter : _BaseJsonArrayConverter<List<IMergeLegendTypeOption>>
    {
        public _JsonArrayMergeLegendTypeOptionArrayConverter(bool strictMode) : base(strictMode) { }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            // The base check must pass in every mode before any item is examined.
            if (base._canConvert(json, context) == false)
                return false;

            // Outside strict mode the items are not inspected at all.
            if (_isStrictMode(context) == false)
                return true;

            var jsonItems = JsonElementUtils._validateJsonElementToArray(json);

            var regExp = new RegExp("parseInt|parseFloat");
            foreach (var jsonItem in jsonItems)
            {
                // Null items are allowed here and skipped.
                if (JsonElementUtils._validateJsonElementNull(jsonItem))
                    continue;

                // Objects pass without further checks; an item that is neither a string nor an
                // object is reported as the wrong type and ends validation.
                if (!JsonElementUtils._isJsonElementString(jsonItem))
                {
                    if (!JsonElementUtils._isJsonElementObject(jsonItem))
                    {
                        _processError(jsonItem, context, ErrorCode.MergeLegendTypeJsonWithWrongType);
                        return false;
                    }
                    continue;
                }

                var stringValue = JsonElementUtils._validateJsonElementToString(jsonItem);

                // The string must split on "|" into exactly two parts: "a|b" passes this check,
                // while "a" or "a|b|c" fails with a format error.
                if (StringExtension.split(stringValue, "|").Count != 2)
                {
                    _processError(jsonItem, context, ErrorCode.MergeLegendTypeJsonWithWrongFormat);
                    return false;
                }

                // A two-part string passes only if it contains parseInt or parseFloat somewhere;
                // otherwise the function error is reported.
                if (regExp.test(stringValue))
                    continue;

                _processError(jsonItem, context, ErrorCode.MergeLegendTypeJsonWithFunction);
                return false;
            }

            return true;
        }

        public override List<IMergeLegendTypeOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            IMergeLegendTypeOption arrayValue;
            var jsonItems = JsonElementUtils._validateJsonElementToArray(json);
            var mergeLegendTypeOptions = new List<IMergeLegendTypeOption>();
            foreach (var jsonItem in jsonItems)
            {
                // If the static parser returns null for a string, that item is dropped rather than
                // failing the whole array.
                if (JsonElementUtils._isJsonElementString(jsonItem))
                {
                    var stringValue = JsonElementUtils._validateJsonElementToString(jsonItem);
                    arrayValue = _JsonStringMergeLegendTypeOptionArrayConverter._fromString(stringValue, context);
                    if (arrayValue != null)
                        ArrayExtension.push(mergeLegendTypeOptions, arrayValue);
                    continue;
                }

                // Non-object and null items are skipped silently here, since strict mode has
                // already rejected them in _canConvert.
                if (!JsonElementUtils._isJsonElementObject(jsonItem) || JsonElementUtils._isJsonNullValue(jsonItem))
                    continue;

                arrayValue = new _MergeLegendTypeOption(null, context._strictMode);
                ConverterUtils._convertJsonElementPropertyToObject(arrayValue, jsonItem, context);
                ArrayExtension.push(mergeLegendTypeOptions, arrayValue);
            }

            return mergeLegendTypeOptions;
        }

        protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
        {
            List<IJsonSchemaDescription> oneOf = new List<IJsonSchemaDescription>();

            // Each schema item is either a string matching this pattern or a reference to the
            // MergeLegendType definition.
            ArrayExtension.push(oneOf, new _JsonSchemaStringPatternDescription(@"(\d+(\|\d+)*)(\/\d+)*"));
            ArrayExtension.push(oneOf, new _JsonSchemaRefDescription("#/definitions/MergeLegendType"));
            return new _JsonSchemaArrayDescription(oneOf);
        }
    }
}
