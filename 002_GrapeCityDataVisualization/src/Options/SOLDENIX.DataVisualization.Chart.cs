/*
 * Declares one filter encoding option class holding a data value and a nullable ignore-case flag,
 * plus several empty namespace blocks. The constructor gives the base class no element, clears
 * both fields, and then, only when a JSON element is supplied, hands it with the strict-mode flag
 * to JsonOption.to.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
}
namespace GrapeCity.DataVisualization.Options
{
}
namespace GrapeCity.DataVisualization.Options
{
}
namespace GrapeCity.DataVisualization.Options
{
}
namespace GrapeCity.DataVisualization.Options
{
    public class _FieldValueFilterEncodingOption : _FilterEncodingOption, IFieldValueFilterEncodingOption, IFilterEncodingConfigOption
    {
        // (value, @optional, type = DataValueType)
        private DataValueType _value;
        [_JsonDeserializerConverter(typeof(_JsonDataValueTypeConverter), true)]
        public DataValueType value
        {
            get { return this._value; }
            set
            {
                // Writes only when the value differs; nothing else runs on change.
                if (this._value != value)
                {
                    this._value = value;
                }
            }
        }

        // (ignoreCase, @optional, type = boolean)
        private bool? _ignoreCase;
        /// <summary>
        /// Two converters are attached, so a JSON null as well as a boolean is handled for this
        /// property.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool? ignoreCase
        {
            get { return _ignoreCase; }
            set
            {
                if (_ignoreCase != value)
                {
                    _ignoreCase = value;
                }
            }
        }

        public _FieldValueFilterEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // Defaults are set before the JSON step, so keys the element omits leave both fields
            // null.
            _value = null;
            _ignoreCase = null;
            // With no element, the object keeps those null defaults.
            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
namespace GrapeCity.DataVisualization.Options
{
}
namespace GrapeCity.DataVisualization.Options
{
}
