/*
 * Reads a list of legend-type merge rules from JSON. A string holds rules separated by ";", each
 * written as "plotName:LegendType". An array may mix such strings with objects, and a single
 * object becomes a one-element list. Each rule is built by _fromString or copied onto a new
 * _MergeLegendTypeOption. A rule that fails is reported and left out, and the rest of the list is
 * still built. Null or undefined gives null, and other JSON types are reported and give an empty
 * list.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
#nullable enable

namespace GrapeCity.DataVisualization.Options
{
    public partial class _MergeLegendTypeOptionArrayConverter : _JsonDeserializerConverter<List<IMergeLegendTypeOption>>
    {
        public _MergeLegendTypeOptionArrayConverter(bool strictMode) : base(strictMode)
        {
        }
        public override List<IMergeLegendTypeOption>? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNullOrUndefined()) return null;
            if (json._isTypeString())
            {
                var result = new List<IMergeLegendTypeOption>();
                // Each ";"-separated piece is parsed on its own, so one bad rule is dropped while
                // the others are kept. The whole string element is passed along for error
                // reporting.
                var s = StringExtension.split(json._asString(), ";");
                foreach (var item in s)
                {
                    var itm = this._fromString(item, context, json);
                    if (itm != null)
                    {
                        ArrayExtension.push(result, itm);
                    }
                }
                return result;
            }
            else
            if (json._isTypeArray())
            {
                var result = new List<IMergeLegendTypeOption>();
                var jsonArray = json._asArray();
                foreach (var jsonValue in jsonArray)
                {
                    var itm = this._fromJsonValue(jsonValue, context);
                    if (itm != null)
                    {
                        ArrayExtension.push(result, itm);
                    }
                }
                return result;
            }
            else if (json._isTypeObject())
            {
                // Unlike the array case, a lone object that yields nothing returns null rather
                // than an empty list, e.g. an empty object.
                var result = this._fromJsonValue(json, context);
                if (result != null)
                {
                    return new List<IMergeLegendTypeOption> { result };
                }
                return null;
            }
            else
            {
                this._processError(json, context, ErrorCode.ORC_INVALID_TYPE);
            }
            return new List<IMergeLegendTypeOption>();
        }
        private IMergeLegendTypeOption? _fromJsonValue(JsonElement jsonValue, IJsonDeserializerContext context)
        {
            if (jsonValue._isTypeString())
            {
                return _fromString(jsonValue._asString(), context, jsonValue);
            }
            else
            if (jsonValue._isTypeObject())
            {
                // An object without properties is skipped silently, with no error reported.
                if (!jsonValue._asObject()._hasAnyProperty()) return null;
                return context._assignWithMemberTypeName<_MergeLegendTypeOption>(new _MergeLegendTypeOption(null, context._strictMode), jsonValue);
            }
            // Numbers, booleans, nulls, nested arrays and other non-string, non-object entries are
            // reported as ORC_ARRAY_CONVERT_FAIL and skipped.
            this._processError(jsonValue, context, ErrorCode.ORC_ARRAY_CONVERT_FAIL);
            return null;
        }

        private IMergeLegendTypeOption? _fromString(string s, IJsonDeserializerContext context, JsonElement json)
        {
            // Both parts are trimmed, so spaces around the colon are ignored. Exactly two parts
            // are required, so a missing or extra colon fails with ORC_ARRAY_CONVERT_FAIL.
            var part = ArrayExtension.map(StringExtension.split(s, ":"), itm => StringExtension.trim(itm));
            if (part.Count != 2 || ArrayExtension.get(part, 0) == null || ArrayExtension.get(part, 1) == null)
            {
                this._processError(json, context, ErrorCode.ORC_ARRAY_CONVERT_FAIL);
                return null;
            }

            // The second part must name a LegendType, and an unknown name is reported as
            // ORC_INVALID_TYPE instead. The plot name is only checked for presence, so an empty
            // name before the colon is accepted.
            var typeValue = _AnyTypeExtension._toEnumValueOrNull(ArrayExtension.get(part, 1), typeof(LegendType));
            if (typeValue.HasValue)
            {
                return new _MergeLegendTypeOption(null, context._strictMode)
                {
                    plotName = ArrayExtension.get(part, 0),
                    type = typeValue.Value._enumValueToEnum<LegendType>(typeof(LegendType))
                };
            }
            else
            {
                this._processError(json, context, ErrorCode.ORC_INVALID_TYPE);
            }
            return null;
        }
    }
}
