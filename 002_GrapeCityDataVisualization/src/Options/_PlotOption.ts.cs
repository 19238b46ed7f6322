/*
 * Describes one plot as a JSON-backed option: name and type strings, a data string, and nested
 * encodings, config and points options. The constructor clears each member, with data cleared
 * through its field, and applies the JSON last. Only data is validated, through _StringValidator
 * on every assignment.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options {
    public class _PlotOption : _Option, IPlotOption {

        /// <summary>
        /// Passing null to the base and calling _setOption after the resets keeps those resets from
        /// overwriting the parsed values.
        /// </summary>
        public _PlotOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode) {
            this.name = null;
            this.type = null;
            this.encodings = null;
            // Cleared through the field so the data validator is not run on the initial null.
            this._data = null;
            this.config = null;
            this.points = null;

            if (option != null) {
                this._setOption(option);
            }
        }

        #region JSON APIs

        private string _name;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string name {
            get {
                return this._name;
            }
            set {
                if (this._name != value) {
                    this._name = value;
                }
            }
        }

        private string _type;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string type {
            get {
                return this._type;
            }
            set {
                if (this._type != value) {
                    this._type = value;
                }
            }
        }

        /// <summary>
        /// Built from a JSON object as _PlotEncodingsOption, the class holding the plot's channels;
        /// JSON null is also accepted.
        /// </summary>
        private IPlotEncodingsOption _encodings;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PlotEncodingsOption")]
        public IPlotEncodingsOption encodings {
            get {
                return this._encodings;
            }
            set {
                if (this._encodings != value) {
                    this._encodings = value;
                }
            }
        }

        private string _data;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_StringValidator), false, false)]
        public string data {
            get {
                return this._data;
            }
            set {
                // The validator receives strict mode for both of its constructor flags, and its
                // return value is what gets stored, so the stored data can differ from the
                // assigned value. Validation runs before the equality check, so even reassigning
                // the same string is validated.
                value = new _StringValidator(this._strictMode, this._strictMode).validate(value, "data", this);
                if (this._data != value) {
                    this._data = value;
                }
            }
        }

        /// <summary>
        /// Unlike encodings and points, the converters here pass true as their second argument.
        /// </summary>
        private IPlotConfigOption _config;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_PlotConfigOption")]
        public IPlotConfigOption config {
            get {
                return this._config;
            }
            set {
                if (this._config != value) {
                    this._config = value;
                }
            }
        }

        private IPlotPointsOption _points;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PlotPointsOption")]
        public IPlotPointsOption points {
            get {
                return this._points;
            }
            set {
                if (this._points != value) {
                    this._points = value;
                }
            }
        }

        #endregion
    }
}
