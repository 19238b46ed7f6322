/*
 * Pairs a number with a ValueOptionType, defaulting to 1 and Number, and can produce a copy of
 * itself through clone.
 */
using GrapeCity.DataVisualization.Chart;
using System;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _ValueOption : _Option, IValueOption, IOption, ICloneable<IValueOption>
    {
        private double _value;
        private ValueOptionType _type;

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), new object[] { true, typeof(ValueOptionType) })]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(ValueOptionType) })]
        public ValueOptionType type
        {
            get { return _type; }
            // The stored type comes from _EnumExtension._toNonNullEnum, which is given both the
            // new value and the current one.
            set { _type = _EnumExtension._toNonNullEnum<ValueOptionType>(value, _type); }
        }

        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] { true })]
        public double value
        {
            get { return _value; }
            set
            {
                if (_value != value)
                    _value = value;
            }
        }

        public _ValueOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            value = 1D;
            type = ValueOptionType.Number;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }

        /// <summary>
        /// Builds a new instance with the same strict mode and no JSON, hands it this instance's
        /// option() through _setOption, then assigns value and type last so they match this
        /// instance.
        /// </summary>
        public IValueOption clone()
        {
            var result = new _ValueOption(null, _strictMode);
            result._setOption(option());
            result.value = value;
            result.type = type;
            return result;
        }
    }
}
