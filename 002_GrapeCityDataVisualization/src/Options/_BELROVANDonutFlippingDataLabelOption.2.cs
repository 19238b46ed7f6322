/*
 * Holds the settings for donut flipping data labels: position, placement, angle and relative
 * angle, an optional shape kind, an offset string and a connecting line style. Construction
 * follows the same pattern as _BELROVANDataLabelOption. The base gets no option, and
 * JsonSerializerHelper.FillOptionProperties fills the properties only when a JSON element is
 * passed. clone keeps the strict flag, runs _setOption and _copyDataLabelTo, and copies the
 * value-type fields directly. Only the connecting line style goes through a clone helper.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

#nullable enable
namespace GrapeCity.DataVisualization.Options
{
    public class _BELROVANDonutFlippingDataLabelOption : _BaseDataLabelOption, IGCESDonutFlippingDataLabelOption, ICloneable<IGCESDonutFlippingDataLabelOption>
    {
        private string? _offset = null;
        private Placement _placement = Placement.Auto;
        /// <summary>
        /// The shape here is a nullable enum, not a shape object. Null and every enum value are
        /// copied by value in clone.
        /// </summary>
        private DataLabelShapeType? _shape = null;
        /// <summary>
        /// Both angles are nullable doubles that start null. They have no default number of their
        /// own.
        /// </summary>
        private double? _relativeAngle = null;
        private double? _angle = null;
        /// <summary>
        /// Position and placement start at Auto.
        /// </summary>
        private AnnotationPosition _annotationPosition = AnnotationPosition.Auto;
        private IStyleOption? _connectingLineStyle = null;

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AnnotationPosition))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AnnotationPosition))]
        public AnnotationPosition position
        {
            get
            {
                return this._annotationPosition;
            }
            set
            {
                if (this._annotationPosition != value)
                {
                    this._annotationPosition = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? relativeAngle
        {
            get
            {
                return this._relativeAngle;
            }
            set
            {
                // This is a lifted comparison on double?. Changing 30.0 to null counts as
                // different and stores null, while 30.0 to 30.0 leaves the field untouched.
                if (this._relativeAngle != value)
                {
                    this._relativeAngle = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? angle
        {
            get
            {
                return this._angle;
            }
            set
            {
                if (this._angle != value)
                {
                    this._angle = value;
                }
            }
        }

        /// <summary>
        /// The shape lists a null converter first, then string and number enum converters for
        /// DataLabelShapeType.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(DataLabelShapeType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(DataLabelShapeType))]
        public DataLabelShapeType? shape
        {
            get
            {
                return this._shape;
            }
            set
            {
                if (this._shape != value)
                {
                    this._shape = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Placement))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Placement))]
        public Placement placement
        {
            get
            {
                return this._placement;
            }
            set
            {
                if (this._placement != value)
                {
                    this._placement = value;
                }
            }
        }

        /// <summary>
        /// Unlike offset in _BELROVANDataLabelOption, both converters here get false as their
        /// second argument.
        /// </summary>
        [Validator(typeof(_CoordinateValueValidator), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        public string? offset
        {
            get
            {
                return this._offset;
            }
            set
            {
                // The value is validated first, so the stored offset is the validator's result and
                // not the raw string.
                value = new _CoordinateValueValidator(false).validate(value, "offset", this);
                if (this._offset != value)
                {
                    this._offset = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanStyleOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption? connectingLineStyle
        {
            get
            {
                return this._connectingLineStyle;
            }
            set
            {
                if (this._connectingLineStyle != value)
                {
                    this._connectingLineStyle = value;
                }
            }
        }

        public _BELROVANDonutFlippingDataLabelOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            if (option != null)
            {
                // Runs only for a non-null element. Otherwise all fields keep their declared
                // defaults.
                JsonSerializerHelper.FillOptionProperties(this, option, strictMode);
            }
        }

        public IGCESDonutFlippingDataLabelOption clone()
        {
            // The copy is made with a null element and this instance's strict flag, so no JSON is
            // read.
            _BELROVANDonutFlippingDataLabelOption result = new _BELROVANDonutFlippingDataLabelOption(null, _strictMode);
            result._setOption(option());
            // This copies into result whatever the base helper copies. The fields below are
            // assigned directly, so the offset setter's validator is skipped.
            this._copyDataLabelTo(result);
            result._placement = this._placement;
            // A nullable enum is a value, so copying it shares nothing with the original.
            result._shape = this._shape;
            result._annotationPosition = this._annotationPosition;
            result._relativeAngle = this._relativeAngle;
            result._offset = this._offset;
            result._angle = this._angle;
            // Only this field holds an object. Null stays null, and anything else goes through the
            // style clone helper.
            result._connectingLineStyle = this._connectingLineStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this._connectingLineStyle);
            return result;
        }
    }
}
