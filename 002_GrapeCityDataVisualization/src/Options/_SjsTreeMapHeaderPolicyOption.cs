/*
 * Holds one boolean flag for a treemap header policy. The constructor first resets the flag to
 * false. Only then, if a JSON element is supplied, does it hand the element to JsonOption.to under
 * the given strict mode. This order means the reset cannot overwrite a value read from the JSON.
 */
namespace GrapeCity.DataVisualization.Options
{
    using GrapeCity.DataVisualization.Chart;
    using System.Text.Json;

    public class _SjsTreeMapHeaderPolicyOption : _Option, ISjsTreeMapHeaderPolicyOption, IOption
    {
        private bool _showHeader;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true, false })]
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), new object[] { true })]
        public bool showHeader
        {
            get
            {
                return _showHeader;
            }

            set
            {
                if (_showHeader != value)
                {
                    _showHeader = value;
                }
            }
        }

        public _SjsTreeMapHeaderPolicyOption(JsonElement? option = default, bool? strictMode = default) : base(default, strictMode)
        {
            _showHeader = default;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
