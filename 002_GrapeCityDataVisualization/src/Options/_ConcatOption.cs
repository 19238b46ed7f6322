/*
 * Holds a concat setting made of a ConcatType and an optional list of integers, defaulting to
 * Start and null. When a JSON element is passed in, the constructor hands the instance to
 * JsonOption.to to fill it. The attributes name the accepted JSON forms: the type as a string or a
 * number, and customArray as an integer array, null or a single number.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _ConcatOption : _Option, IConcatOption
    {
        ConcatType _type;
        List<int> _customArray;

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(ConcatType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(ConcatType))]
        public ConcatType type
        {
            get { return _type; }
            set { _type = value; }
        }

        [_JsonDeserializerConverter(typeof(_JsonArrayIntegerArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberIntegerArrayConverter), true)]
        public List<int> customArray
        {
            get
            {
                return _customArray;
            }
            set
            {
                if (_customArray != value)
                {
                    _customArray = value;
                }
            }
        }

        /// <summary>
        /// Defaults are assigned before JsonOption.to runs, and the base constructor receives no
        /// option so the JSON is applied only here.
        /// </summary>
        public _ConcatOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _type = ConcatType.Start;
            _customArray = null;
            if (option != null)
                JsonOption.to(this, option, strictMode);
        }
    }
}
