/*
 * Adds a string type to the encoding options for layouts. It starts as null and is set from a JSON
 * element through JsonOption.to when one is given.
 */
#pragma warning disable 1591
using System.Text.Json;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Options
{
    public class _LayoutEncodingOption : _EncodingOption, ILayoutEncodingOption
    {
        private string _type;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string type
        {
            get => _type;
            set
            {
                // Because the check includes _type == null, any value is stored while the field is
                // unset, and after that only a different value is stored.
                if (_type == null || _type != value)
                {
                    _type = value;
                }
            }
        }

        public _LayoutEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _type = null;

            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
