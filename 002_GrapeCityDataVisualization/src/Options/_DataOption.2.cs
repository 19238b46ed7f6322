/*
 * A named data set for the chart, made up of a name, a type string, a list of raw values and
 * optional date formats. The fields are cleared first, then filled through _setOption when an
 * option element is given. Only name is validated on assignment, while type, values and
 * dateFormats are stored as given.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _DataOption : _Option, IDataOption
    {
        private string _name;
        private string _type;
        private List<object> _values;
        private List<string> _dateFormats;

        public _DataOption(
            System.Text.Json.JsonElement? option = null,
            bool? strictMode = null)
            : base(null, strictMode)
        {
            // Cleared before _setOption so every property starts null before any JSON is applied.
            this._name = null;
            this._type = null;
            this._values = null;
            this._dateFormats = null;

            if (option != null)
            {
                this._setOption(option, strictMode);
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_StringValidator), false, false)]
        public string name
        {
            get => this._name;
            set
            {
                {
                    // _StringValidator runs before the comparison, so the stored name is always
                    // the validated form.
                    value = new _StringValidator(false, false).validate(value, nameof(name), this);
                }
                if (this._name != value)
                {
                    this._name = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string type
        {
            get => this._type;
            set
            {
                if (this._type != value)
                {
                    this._type = value;
                }
            }
        }

        /// <summary>
        /// Whichever listed converter accepts the JSON produces the list, and the setter keeps that
        /// list by reference rather than copying it.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayObjectArrayConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectObjectArrayConverter), false)]
        public List<object> values
        {
            get => this._values;
            set
            {
                if (this._values != value)
                {
                    this._values = value;
                }
            }
        }

        /// <summary>
        /// Unlike name, this list setter does no validation, so whatever the converters produce is
        /// stored as it is.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanDateFormatsConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter), true)]
        public List<String> dateFormats
        {
            get => this._dateFormats;
            set
            {
                // Assigns whenever the stored list is null or is a different reference than value.
                // When the stored list is null, even a null value is reassigned, which changes
                // nothing.
                if (this._dateFormats == null || (this._dateFormats != value))
                {
                    this._dateFormats = value;
                }
            }
        }
    }
}
