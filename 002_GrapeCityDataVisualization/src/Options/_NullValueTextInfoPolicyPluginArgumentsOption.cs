/*
 * Wraps a single DataValueType argument, value, read from JSON through
 * _JsonDataValueTypeConverter. The constructor passes null to its base, resets value to the type's
 * default, then applies the element with JsonOption.to only when one was given.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _NullValueTextInfoPolicyPluginArgumentsOption : _Option, INullValueTextInfoPolicyPluginArgumentsOption
    {

        private DataValueType _value;


        [_JsonDeserializerConverter(typeof(_JsonDataValueTypeConverter), true)]
        public DataValueType value
        {
            get
            {
                return _value;
            }
            set
            {
                if (_value != value)
                {
                    _value = value;
                }
            }
        }

        public _NullValueTextInfoPolicyPluginArgumentsOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _value = default(DataValueType);
            // The pattern test succeeds only when the nullable holds an element, so it behaves as
            // a HasValue check.
            if (option is JsonElement value)
            {

                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
