/*
 * Options describing one data set: a name, a type string, the values, and the date formats used
 * for them. Each property's converter attributes list the JSON shapes accepted during
 * deserialization. Only name goes through a validator, and the other setters store whatever is
 * assigned. The constructor passes null to the base, resets every field and then applies any JSON
 * through JsonOption.to.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    public class _DataOption : _Option, IDataOption
    {
        private string _name = null;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_StringValidator), false, false)]
        public string name
        {
            get { return _name; }
            set
            {
                // The result of _StringValidator replaces the assigned value before it is stored.
                value = new _StringValidator(false, false).validate(value, "￿", this);
                if (_name != value) { _name = value; }
            }
        }

        private string _type = null;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string type
        {
            get { return _type; }
            set
            {
                // type is stored as given, with no validator.
                if (_type != value) { _type = value; }
            }
        }

        private List<object> _values = null;
        /// <summary>
        /// Values may arrive as null, or as a JSON array or JSON object that its converter turns
        /// into a List&lt;object&gt;.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayObjectArrayConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectObjectArrayConverter), false)]
        public List<object> values
        {
            get { return _values; }
            set
            {
                if (_values != value) { _values = value; }
            }
        }

        private List<string> _dateFormats = null;
        /// <summary>
        /// Besides arrays and null, a single string or a boolean is also accepted, each through its
        /// own converter that must yield a List&lt;string&gt;.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanDateFormatsConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter), true)]
        public List<string> dateFormats
        {
            get { return _dateFormats; }
            set
            {
                // When the field is null, any value is stored, including null. Otherwise only a
                // different reference replaces it.
                if (_dateFormats == null || _dateFormats != value) { _dateFormats = value; }
            }
        }

        public _DataOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _name = null;
            _type = null;
            _values = null;
            _dateFormats = null;
            // JSON is applied only after all four fields are reset, so members missing from the
            // JSON stay null.
            if (option != null) { JsonOption.to(this, option, strictMode); }
        }
    }
}
