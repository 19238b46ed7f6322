/*
 * Reads a tracker option as a list from either a JSON array of objects or a single object. It
 * returns null for null, undefined, or any other JSON kind, and only that last case is also
 * reported as OptionValueTypeInvalid. Each object becomes a new tracker option filled by _include,
 * and a single object gives a one-item list.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Collections.Generic;
    using System.Text.Json;
    using GrapeCity.DataVisualization;
    using GrapeCity.DataVisualization.Chart;
    using GrapeCity.DataVisualization.TypeScript;

    public class _TrackerOptionOrNullConverter : _BaseOptionConverter<List<ITrackerOption>>
    {
        public _TrackerOptionOrNullConverter(bool strictMode) : base(strictMode)
        {
        }

        public override List<ITrackerOption>? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // Null input gives null, not an empty list.
            if (Json.IsNullOrUndefined(json)) return null;

            if (Json.IsArray(json))
            {
                var result = new List<ITrackerOption>();
                foreach (var item in json.EnumerateArray())
                {
                    var itemResult = _fromJsonData(item, context);
                    // Elements that are null or not objects come back from _fromJsonData as null
                    // and are dropped, so the list can be shorter than the array.
                    if (itemResult != null)
                    {
                        result.push(itemResult);
                    }
                }
                return result;
            }
            else if (Json.IsObject(json))
            {
                var result = new List<ITrackerOption>();
                var data = _fromJsonData(json, context);
                if (data != null)
                {
                    result.push(data);
                }

                return result;
            }
            else
            {
                _processError(json, context, ErrorCode.OptionValueTypeInvalid);
                return null;
            }
        }

        /// <summary>
        /// A null element returns null without an error, while a non-object element is reported
        /// before null is returned.
        /// </summary>
        private ITrackerOption? _fromJsonData(JsonElement json, IJsonDeserializerContext context)
        {
            if (Json.IsNullOrUndefined(json)) return null;

            if (Json.IsObject(json))
            {
                var option = new _TrackerOption(strictMode: context._strictMode);
                return _include(option, json, context);
            }
            else
            {
                _processError(json, context, ErrorCode.OptionValueTypeInvalid);
                return null;
            }
        }
    }
}
