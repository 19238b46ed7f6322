/*
 * Holds one aggregation step, made of an Aggregate operation, an input field and an outputAs name,
 * which JsonOption.to fills when the constructor gets an element. Each property's attributes name
 * the converter types that may read it from JSON, and each setter stores the value only when it
 * differs from the current one.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _AggregateOption : _Option, IAggregateOption
    {
        private Aggregate _op;
        private string _field;
        private string _outputAs;

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Aggregate))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Aggregate))]
        public Aggregate op
        {
            get { return _op; }
            set
            {
                if (_op != value)
                    _op = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string field
        {
            get { return _field; }
            set
            {
                if (_field != value)
                    _field = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string outputAs
        {
            get { return _outputAs; }
            set
            {
                if (_outputAs != value)
                    _outputAs = value;
            }
        }

        /// <summary>
        /// Fields get their defaults first: op is the enum's zero value, and field and outputAs are
        /// null. The element is applied afterwards, so these assignments cannot overwrite parsed
        /// values; with no element the object keeps the defaults.
        /// </summary>
        public _AggregateOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _op = default(Aggregate);
            _field = null;
            _outputAs = null;
            if (option.HasValue)
                JsonOption.to(this, option, strictMode);
        }
    }
}
