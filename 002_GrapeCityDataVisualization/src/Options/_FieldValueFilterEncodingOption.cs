/*
 * Filter encoding option holding a DataValueType value and a nullable ignoreCase flag, both null
 * at start. Unlike the sibling options, its constructor fills itself from JSON through
 * _JsonDeserializer.DeserializeObjectOption rather than JsonOption.to, after resetting both
 * fields.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _FieldValueFilterEncodingOption : _FilterEncodingOption, IFieldValueFilterEncodingOption
    {
        private DataValueType _value = null;
        private bool? _ignoreCase = null;

        [_JsonDeserializerConverter(typeof(_JsonDataValueTypeConverter), true)]
        public DataValueType value
        {
            get
            {
                return this._value;
            }
            set
            {
                if (this._value != value)
                {
                    this._value = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool? ignoreCase
        {
            get
            {
                return _ignoreCase;
            }
            set
            {
                if (_ignoreCase != value)
                {
                    _ignoreCase = value;
                }
            }
        }

        public _FieldValueFilterEncodingOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            this._value = null;
            this._ignoreCase = null;

            if (option != null)
            {
                _JsonDeserializer.DeserializeObjectOption<_FieldValueFilterEncodingOption>(this, option, strictMode);
            }
        }
    }
}
