/*
 * Describes a single plot: its name, type, data string, encodings, config and a points option. In
 * _PlotPointsOption that points option carries a list of IPlotOption, so plots can nest through
 * it. Each property stores into a private field, with converter attributes declaring the accepted
 * JSON forms, and only data runs a validator in its setter. The constructor builds the base with
 * no option, then passes any JSON element it is given, with strictMode, to JsonOption.to.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{ 
    public class _PlotOption : _Option, IPlotOption
    {
        private string _name;
        private string _type;
        private IPlotEncodingsOption _encodings;
        private IPlotConfigOption _config;
        private string _data;
        private IPlotPointsOption _points;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_StringValidator), false, false)]
        public string data
        {
            get
            {
                return this._data;
            }
            set
            {
                // The string returned by _StringValidator(false, false) is what gets stored, so it
                // can differ from the input. The validator runs on every assignment, including
                // ones that leave the value unchanged.
                value = new _StringValidator(false, false).validate(value, "", this);
                if (this._data != value)
                {
                    this._data = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                // Strings compare by value here, so reassigning equal text changes nothing; the
                // object-typed setters below compare references.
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
            get
            {
                return this._type;
            }
            set
            {
                if (this._type != value)
                {
                    this._type = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PlotEncodingsOption")]
        public IPlotEncodingsOption encodings
        {
            get
            {
                return this._encodings;
            }
            set
            {
                if (this._encodings != value)
                {
                    this._encodings = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_PlotConfigOption")]
        public IPlotConfigOption config
        {
            get
            {
                return this._config;
            }
            set
            {
                if (this._config != value)
                {
                    this._config = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PlotPointsOption")]
        public IPlotPointsOption points
        {
            get
            {
                return this._points;
            }
            set
            {
                if (this._points != value)
                {
                    this._points = value;
                }
            }
        }

        public _PlotOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // _name is cleared explicitly; the other fields hold their default null until they are
            // assigned.
            this._name = null;
            if (option != null)
            {
                // Any JSON element is applied only after the base constructor has run, and that
                // constructor was given null rather than the element.
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
