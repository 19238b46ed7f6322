/*
 * Carries the arguments for a reference line overlay: a number k that passes through a validator,
 * and a percentile type. Both start at their default values. When an element is given, the parsed
 * JSON overwrites them.
 */
using System.Text.Json;

using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _ReferenceLineOverlayArgumentsOption : _Option, IReferenceLineOverlayArgumentsOption
    {
        private double __k;
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
        [Validator(typeof(_NumberValidator), false, 0, 1, true)]
        public double k { get => __k; set { value = new _NumberValidator(false, 0, (double?)1, true, false).validate(value, nameof(k), this); if (__k != value) { __k = value; } } }

        private PercentileType __percentileType;
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(PercentileType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(PercentileType))]
        public PercentileType percentileType { get => __percentileType; set { if (__percentileType != value) { __percentileType = value; } } }

        public _ReferenceLineOverlayArgumentsOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // k starts at 0 and percentileType at the enum's zero value. These remain when option
            // is null or lacks those keys.
            __k = default;
            __percentileType = default;
            if (option.HasValue)
            {
                _OptionParser.parse<_ReferenceLineOverlayArgumentsOption>(this, option, strictMode);
            }
        }
    }
}
