/*
 * Holds the nullable string offset of a radar reference line label, which starts as null and is
 * filled from a JSON element by JsonOption.to when one is given.
 */
#pragma warning disable 1591
using System.Runtime.CompilerServices;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Options
{
    public class _KrewRadarReferenceLineLabelOffsetOption : _Option, IKrewRadarReferenceLineLabelOffsetOption
    {
        private string _offset;
        /// <summary>
        /// The JSON value may be null or a string.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        public string offset
        {
            get => _offset;
            set
            {
                if (value != _offset)
                {
                    _offset = value;
                }
            }
        }

        /// <summary>
        /// The field is reset before JsonOption.to runs, so any offset the JSON leaves unset stays
        /// null.
        /// </summary>
        public _KrewRadarReferenceLineLabelOffsetOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _offset = null;

            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
