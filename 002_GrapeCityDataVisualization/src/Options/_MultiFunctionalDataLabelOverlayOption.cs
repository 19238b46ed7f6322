/*
 * Holds the settings of a multi-functional data label overlay, covering offset, placement,
 * position, shape, two angles and a connecting line style, on top of the shared data label
 * settings of _BaseDataLabelOption. The constructor sets the defaults and then applies any given
 * JSON through _setOption. The setters store values without extra checks, except offset, which
 * goes through a _CoordinateValueValidator. clone builds a copy by replaying the option JSON and
 * then copying the fields directly.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _MultiFunctionalDataLabelOverlayOption : _BaseDataLabelOption, IMultiFunctionalDataLabelOption, ICloneable<IMultiFunctionalDataLabelOption>
    {
        string _offset;
        /// <summary>
        /// default(Placement) is the enum's zero value, whereas position names Top explicitly.
        /// </summary>
        Placement _placement;
        AnnotationPosition _position;
        DataLabelShapeType? _shape;
        double? _relativeAngle;
        double? _angle;
        /// <summary>
        /// This is a reference-typed style option, so clone copies it through the style clone maker
        /// and the copy does not share the instance.
        /// </summary>
        IStyleOption _connectingLineStyle;

        public _MultiFunctionalDataLabelOverlayOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            _offset = null;
            _placement = default(Placement);
            _position = AnnotationPosition.Top;
            _shape = null;
            _relativeAngle = null;
            _angle = null;
            _connectingLineStyle = null;
            if (option == null) return;
            this._setOption(option.Value, strictMode);
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(DataLabelShapeType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(DataLabelShapeType))]
        public DataLabelShapeType? shape
        {
            get { return _shape; }
            set
            {
                if (_shape == value)
                    return;
                _shape = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? relativeAngle
        {
            get { return _relativeAngle; }
            set
            {
                if (_relativeAngle == value)
                    return;
                _relativeAngle = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? angle
        {
            get { return _angle; }
            set
            {
                if (_angle == value)
                    return;
                _angle = value;
            }
        }

        /// <summary>
        /// No null converter is listed for placement or position, which matches their non-nullable
        /// types.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Placement))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Placement))]
        public Placement placement
        {
            get { return _placement; }
            set
            {
                if (_placement == value) return;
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
                if (_position == value) return;
                _position = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        [Validator(typeof(_CoordinateValueValidator), false)]
        public string offset
        {
            get { return _offset; }
            set
            {
                // Validation happens before the equality check, so an offset set through this
                // property is stored as the validator's output. clone writes _offset directly and
                // skips the validator.
                var validatedValue = new _CoordinateValueValidator(true).validate(value, "", this);
                if (_offset == validatedValue) return;
                _offset = validatedValue;
            }
        }

        /// <summary>
        /// The connecting line style may be given as null, a boolean or an object, and the two
        /// style converters turn the boolean and object forms into an IStyleOption.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanStyleOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption connectingLineStyle
        {
            get { return _connectingLineStyle; }
            set
            {
                if (_connectingLineStyle == value) return;
                _connectingLineStyle = value;
            }
        }

        /// <summary>
        /// new hides the base clone, so which clone runs depends on the static type of the
        /// reference it is called through.
        /// </summary>
        public new IMultiFunctionalDataLabelOption clone()
        {
            var result = new _MultiFunctionalDataLabelOverlayOption(null, _strictMode);
            // The copy first takes whatever option() returns. The direct field assignments below
            // then overwrite those fields, so the copied values win over anything _setOption
            // produced and bypass the setters.
            result._setOption(this.option());
            result._placement = this._placement;
            result._position = this._position;
            result._offset = this._offset;
            result._relativeAngle = this._relativeAngle;
            result._angle = this._angle;
            result._shape = this._shape;
            // The shared data label fields of the base class are copied by _copyDataLabelTo rather
            // than here.
            this._copyDataLabelTo(result);
            // A null style stays null; otherwise the clone maker produces a separate style object.
            result._connectingLineStyle = this._connectingLineStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this._connectingLineStyle);
            return result;
        }
    }
}
