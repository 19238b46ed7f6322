/*
 * Describes a reference band overlay: a span along one axis from an optional start to an optional
 * end, with an optional style, typed as "referenceBand". The constructor fills in defaults: the
 * Value axis, no style and no bounds. When JSON is given, _OptionParser overwrites whatever the
 * JSON supplies.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _ReferenceBandOverlayOption : _OverlayOption, IReferenceBandOverlayOption
    {
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type { get => __type; set { } }
        private AxisType __axis;
        /// <summary>
        /// Two converters are listed for axis, one string-based and one number-based, both bound to
        /// AxisType.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AxisType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AxisType))]
        public AxisType axis { get => __axis; set { if (__axis != value) { __axis = value; } } }

        private IStyleOption __style;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption style { get => __style; set { if (__style != value) { __style = value; } } }

        private double? __start;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? start { get => __start; set { if (!(__start == value)) { __start = value; } } }

        private double? __end;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? end { get => __end; set { if (!(__end == value)) { __end = value; } } }

        /// <summary>
        /// Parsing happens here rather than in the base, which gets null, so it runs after the
        /// defaults below are in place.
        /// </summary>
        public _ReferenceBandOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            __type = "referenceBand";
            __axis = AxisType.Value;
            __style = null;
            __start = null;
            __end = null;
            if (!option.HasValue)
            {
                return;
            }
            _OptionParser.parse<_ReferenceBandOverlayOption>(this, option, strictMode);
        }
    }
}
