/*
 * Describes an annotation overlay with label text, an offset string, a style option, a placement,
 * a position and a pointPath string, added to what _OverlayOption holds. The constructor sets
 * defaults and then lets JsonOption.to fill them from a given element. Each property lists the
 * converters that may read it from JSON, and each setter stores only a value that differs.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _AnnotationOverlayOption : _OverlayOption, IAnnotationOverlayOption
    {
        private string _offset;
        private IStyleOption _style;
        private string _label;
        private Placement _placement;
        private AnnotationPosition _position;
        private string _pointPath;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string offset
        {
            get { return _offset; }
            set
            {
                if (_offset != value)
                    _offset = value;
            }
        }

        /// <summary>
        /// Read from a JSON object through the style converter. The setter compares by reference,
        /// so an equal but separate style object still replaces the stored one.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption style
        {
            get { return _style; }
            set
            {
                if (_style != value)
                    _style = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string label
        {
            get { return _label; }
            set
            {
                if (_label != value)
                    _label = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Placement))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Placement))]
        public Placement placement
        {
            get { return _placement; }
            set
            {
                if (_placement != value)
                    _placement = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AnnotationPosition))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AnnotationPosition))]
        public AnnotationPosition position
        {
            get { return _position; }
            set
            {
                if (_position != value)
                    _position = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string pointPath
        {
            get { return _pointPath; }
            set
            {
                if (_pointPath != value)
                    _pointPath = value;
            }
        }

        /// <summary>
        /// Placement and position get named defaults, Placement.Auto and AnnotationPosition.Center,
        /// instead of default(...) as the other enum options here use. The string fields and the
        /// style all start null.
        /// </summary>
        public _AnnotationOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _offset = null;
            _style = null;
            _label = null;
            _placement = Placement.Auto;
            _position = AnnotationPosition.Center;
            _pointPath = null;

            // Applied last, so values from the element replace the defaults above; with no element
            // the object keeps them.
            if (option.HasValue)
                JsonOption.to(this, option, strictMode);
        }
    }
}
