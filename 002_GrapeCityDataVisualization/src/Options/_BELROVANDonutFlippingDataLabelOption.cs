/*
 * Holds the settings of a data label: offset, placement, shape, angle, relative angle, position
 * and connecting-line style, each kept in a private field behind a property. The constructor fills
 * every field with its default and only then applies an optional JSON element through
 * JsonOption.to, so values present in the JSON replace those defaults. Of the setters, only
 * offset's validates its input. The clone method builds a fresh instance with the same strict
 * mode, carries over the base option and data-label state, and then copies each field into it.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Options
{
    public class _BELROVANDonutFlippingDataLabelOption : _BaseDataLabelOption, IGCESDonutFlippingDataLabelOption
    {
        private string _offset;
        private Placement _placement;
        private DataLabelShapeType? _shape;
        private double? _relativeAngle;
        private double? _angle;
        private AnnotationPosition _position;
        private IStyleOption _connectingLineStyle;

        /// <summary>
        /// position has no _JsonNullConverter, unlike shape, angle and relativeAngle, and its type
        /// is not nullable; the constructor starts it at AnnotationPosition.Outside.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AnnotationPosition))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AnnotationPosition))]
        public AnnotationPosition position
        {
            get { return _position; }
            set
            {
                if (_position != value)
                {
                    _position = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? relativeAngle
        {
            get { return _relativeAngle; }
            set
            {
                if (_relativeAngle != value)
                {
                    _relativeAngle = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? angle
        {
            get { return _angle; }
            set
            {
                if (_angle != value)
                {
                    _angle = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(DataLabelShapeType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(DataLabelShapeType))]
        public DataLabelShapeType? shape
        {
            get { return _shape; }
            set
            {
                if (_shape != value)
                {
                    _shape = value;
                }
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
                {
                    _placement = value;
                }
            }
        }

        /// <summary>
        /// The incoming offset is replaced by whatever _CoordinateValueValidator returns before it
        /// is compared and stored, and the false passed to that validator matches the argument of
        /// the Validator attribute above, so the two should be changed together.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        [Validator(typeof(_CoordinateValueValidator), false)]
        public string offset
        {
            get { return _offset; }
            set
            {
                value = new _CoordinateValueValidator(false).validate(value, "offset", this);
                if (_offset != value)
                {
                    _offset = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanStyleOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption connectingLineStyle
        {
            get { return _connectingLineStyle; }
            set
            {
                if (_connectingLineStyle != value)
                {
                    _connectingLineStyle = value;
                }
            }
        }

        /// <summary>
        /// The base constructor is given null rather than option so that the JSON is applied once,
        /// here, after the defaults below are in place; applying it before init_props would let
        /// those assignments overwrite the parsed values.
        /// </summary>
        public _BELROVANDonutFlippingDataLabelOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            #region init_props
            _offset = null;
            _placement = default(Placement);
            _shape = null;
            _relativeAngle = null;
            _angle = null;
            _position = AnnotationPosition.Outside;
            _connectingLineStyle = null;
            #endregion
            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }

        public IGCESDonutFlippingDataLabelOption clone()
        {
            _BELROVANDonutFlippingDataLabelOption __clone = default;
            JsonElement? initOption = default;
            bool? _strictMode = this._strictMode;
            __clone = new _BELROVANDonutFlippingDataLabelOption(initOption, _strictMode);
            // Because initOption is null, the clone starts from constructor defaults; _setOption
            // and _copyDataLabelTo then carry over the base option and data-label state before the
            // fields of this class are set.
            __clone._setOption(option());
            _copyDataLabelTo(__clone);
            #region clone_props
            // _offset is written to the field directly, skipping the setter's validator, because
            // the source value already passed that validator when it was stored here.
            __clone._offset = _offset;
            __clone.placement = placement;
            __clone.shape = shape;
            __clone.angle = angle;
            __clone.relativeAngle = relativeAngle;
            __clone.position = position;
            // A null style stays null; otherwise the clone receives the result of _cloneOf instead
            // of the same reference this instance holds.
            __clone.connectingLineStyle = connectingLineStyle != null ? _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(connectingLineStyle) : null;
            #endregion
            return __clone;
        }
    }
}
