/*
 * Reads a chart font weight from JSON as a string. It accepts either a FontWeight enum value or
 * one of the nine numeric weights 100 through 900 in steps of 100. _canConvert gates the input and
 * reports an error for any other number. _fromJson turns an accepted value into a string, and
 * _getJsonSchemaDescription describes the same two accepted shapes.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonNumberFontWeightConverter : _BaseJsonNumberConverter<string>
    {
        public _JsonNumberFontWeightConverter(bool strictMode) : base(strictMode)
        {
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            // Only values that pass the base number check are examined further; otherwise false is
            // returned without reporting an error here.
            if (base._canConvert(json, context))
            {
                var enumValue = json._toEnumValueOrNull(typeof(FontWeight));
                if (enumValue != null) return true;

                var actualValue = json._toNumber();
                // Matching is exact: 400 passes, while 450 or 100.5 fall through to the error
                // report below.
                if (actualValue == 100 ||
                 actualValue == 200 ||
                 actualValue == 300 ||
                 actualValue == 400 ||
                 actualValue == 500 ||
                 actualValue == 600 ||
                 actualValue == 700 ||
                 actualValue == 800 ||
                 actualValue == 900
                 ) return true;

                _processError(json, context, ErrorCode.Chart00033);
                return false;
            }
            return false;
        }

        public override string _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var value = json._toFontWeightFromJsonElement();
            // An enum value is rendered through its font-weight string form; any other accepted
            // number, such as 600, becomes the number's own string.
            if (value != null) return value._toNonNullEnumValue()._toStringFromFontWeight();

            return json._toNumber().toString();
        }

        public override IJsonSchemaDescription _getJsonSchemaDescription()
        {
            var charts = new List<IJsonSchemaDescription>();

            var items = new List<double>();
            var enumType = typeof(FontWeight);
            foreach (var textBaselineAlignmentEnumString in enumType._getEnumStringValues())
            {
                var textBaselineAlignmentEnumValue = textBaselineAlignmentEnumString._toEnumValueOrNull(enumType);
                if (textBaselineAlignmentEnumValue != null) items.push((double)textBaselineAlignmentEnumValue.Value);
            }

            // The schema is anyOf: either the number enum built from the FontWeight values or a
            // number in the 100 to 900 range.
            charts.push(new _JsonSchemaNumberEnumDescription(items));
            charts.push(new _JsonSchemaNumberDescription(100, 900, false, false));
            return new _JsonSchemaAnyOfDescription(charts);
        }
    }
}
