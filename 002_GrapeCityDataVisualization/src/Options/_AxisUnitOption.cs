/*
 * Holds an axis unit as a nullable number plus a nullable date mode, each settable directly or
 * filled from a JSON element by the scriptable option deserializer, which picks among the
 * converters listed on each property. Both values start null, so keys absent from the JSON leave
 * them unset.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Text.Json;
    using GrapeCity.DataVisualization.Chart;

    // Axis unit property.
    public class _AxisUnitOption : _Option, IAxisUnitOption
    {
        private double? br;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator((typeof(_AxisUnitValidator)), true)]
        public double? value
        {
            get { return br; }
            set
            {
                // Every assignment, including one made during deserialization, passes through the
                // axis unit validator first, built with the library's development mode flag; the
                // stored value is whatever the validator returns.
                value = new _AxisUnitValidator(global::_LibUtil.DevelopmentMode).validate(value, "", this);
                if (br != value)
                {
                    br = value;
                }
            }
        }

        private DateMode? ai;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(DateMode))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(DateMode))]
        public DateMode? dateMode
        {
            get { return ai; }
            set
            {
                if (ai != value)
                {
                    ai = value;
                }
            }
        }

        public _AxisUnitOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            br = null;
            ai = null;
            if (option != null)
            {
                _JsonScriptableOptionDeserializer.deserialize(this, option, strictMode);
            }
        }
    }
}
