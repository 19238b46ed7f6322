/*
 * Holds the settings of a line annotation overlay: a fixed type tag plus start and end coordinate
 * strings. The constructor resets the fields first and only then, when a JSON element is given,
 * hands it to the inherited _setOption, so values in the JSON override the defaults. The converter
 * attributes on each property list the JSON forms the deserializer may map onto it. Both
 * coordinate setters send input through a _CoordinateValueValidator before storing it.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _LineOverlayOption : _AnnotationOverlayOption, ILineOverlayOption
    {
        private string _start;
        private string _end;

        public _LineOverlayOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            // The tag is set before _setOption runs, and because the type setter ignores
            // assignments, the JSON cannot replace it.
            __type = "line";
            _start = null;
            _end = null;
            if (option == null) return;
            this._setOption(option.Value, strictMode);
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type
        {
            get
            {
                return __type;
            }
            set
            {
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_CoordinateValueValidator), false)]
        public string start
        {
            get { return _start; }
            set
            {
                var validatedValue = new _CoordinateValueValidator(true).validate(value, "", this);

                if (_start == validatedValue)
                    return;
                _start = validatedValue;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_CoordinateValueValidator), false)]
        public string end
        {
            get { return _end; }
            set
            {
                var validatedValue = new _CoordinateValueValidator(true).validate(value, "", this);

                if (_end == validatedValue)
                    return;
                _end = validatedValue;
            }
        }
    }
}
