/*
 * Pairs a plot name with an optional legend type, both null until JSON or a caller supplies them.
 * The constructor applies any given element after resetting the fields. The setters store values
 * directly, without validation.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _MergeLegendTypeOption : _Option, IMergeLegendTypeOption
    {
        string _plotName;
        LegendType? _type;

        public _MergeLegendTypeOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            _plotName = null;
            _type = null;
            if (option == null) return;
            this._setOption(option.Value, strictMode);
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string plotName
        {
            get { return _plotName; }
            set
            {
                if (_plotName == value) return;
                _plotName = value;
            }
        }
        
        /// <summary>
        /// The legend type may arrive as null, as an enum member name string or as a number, and
        /// each form has its own converter listed here.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(LegendType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(LegendType))]
        public LegendType? type
        {
            get { return _type; }
            set
            {
                if (_type == value) return;
                _type = value;
            }
        }
    }
}
