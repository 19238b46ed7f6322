/*
 * Turns a JSON value into a list of field-name strings. Null or undefined gives null, an array
 * keeps its string elements in order, and a single string is split into several names by
 * _explodeFieldNames. _explodeFieldNames breaks the text on slashes that have no backslash before
 * them, then trims and normalizes each piece with the escaped-character utility. Any other JSON
 * kind goes to _processError and yields null.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{


    public class _FieldNameConverter : _JsonDeserializerConverter<List<string>>
    {
        public _FieldNameConverter(bool strictMode) : base(strictMode)
        {
        }



        public override List<string> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.ValueKind == JsonValueKind.Null || json.ValueKind == JsonValueKind.Undefined)
            {
                return null;
            }
            else if (json.ValueKind == JsonValueKind.Array)
            {
                var value = new List<string>();
                foreach (var element in json.EnumerateArray())
                {
                    if (element.ValueKind == JsonValueKind.String)
                    {
                        value.push(element.GetString());
                    }
                    else
                    {
                        // A non-string element is not added, and the loop goes on, so if
                        // _processError returns, ["a", 1, "b"] yields ["a", "b"] and one error for
                        // 1.
                        _processError(element, context, ErrorCode._Unexpected_object_value);
                    }
                }
                return value;
            }
            else if (json.ValueKind == JsonValueKind.String)
            {
                return _explodeFieldNames(json.GetString());
            }
            else
            {
                _processError(json, context, ErrorCode._Unexpected_object_value);
            }
            // Reached only after _processError has been called for an unsupported JSON kind.
            return null;
        }

        private List<string> _explodeFieldNames(string fieldNames)
        {
            var ret = new List<string>();
            // The lookbehind (?<!\\) keeps a slash that has a backslash before it inside the
            // current piece, so "a/b\/c" splits into "a" and "b\/c" before trimming and
            // normalizing.
            foreach (var fieldName in _EscapedCharacterStringUtility._split(fieldNames, @"(?<!\\)/"))
            {
                var p = _EscapedCharacterStringUtility._normalize(_EscapedCharacterStringUtility._trim(fieldName));
                ret.push(p);
            }
            return ret;
        }
    }
}
