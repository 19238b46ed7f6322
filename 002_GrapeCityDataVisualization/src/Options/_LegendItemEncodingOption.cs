/*
 * Holds two nullable strings for a legend item's encoding, title and ruleType, each accepting JSON
 * null or a string. Both start as null and are filled from a JSON element by JsonOption.to when
 * one is given.
 */
#pragma warning disable 1591
using System.Runtime.CompilerServices;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Options
{
    public class _LegendItemEncodingOption : _Option, ILegendItemEncodingOption
    {
        private string _title;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string title
        {
            get => _title;
            set
            {
                // The null check makes the first assignment always store, and after that only a
                // changed value is stored.
                if (_title == null || _title != value)
                {
                    _title = value;
                }
            }
        }

        private string _ruleType;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)] 
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string ruleType
        {
            get => _ruleType;
            set
            {
                if (_ruleType == null || _ruleType != value)
                {
                    _ruleType = value;
                }
            }
        }
        /// <summary>
        /// Both fields are cleared before the JSON is applied, so keys missing from the JSON leave
        /// them null.
        /// </summary>
        public _LegendItemEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _title = null;
            _ruleType = null;

            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
