/*
 * Holds an optional value scale type that starts as null and stays null unless a value is set, by
 * JSON or by code.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _ValueScaleOption : _Option, IValueScaleOption, IOption
    {
        private ValueScaleType? _type;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), new object[] { true, typeof(ValueScaleType) })]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(ValueScaleType) })]
        public ValueScaleType? type
        {
            get { return _type; }
            set
            {
                // When no type is stored, the value is taken as it is, including null; otherwise
                // it is taken when it differs. Either way the field ends up equal to value.
                if (!_type.HasValue || _type != value)
                    _type = value;
            }
        }

        public _ValueScaleOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _type = null;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
