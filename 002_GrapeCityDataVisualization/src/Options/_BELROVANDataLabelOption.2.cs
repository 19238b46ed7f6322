/*
 * Holds the settings for one kind of data label: connecting line type and style, angle, position,
 * x and y axis placement, an optional shape object and an offset string. Each setting sits behind
 * a property whose attributes name its JSON converters. The constructor gives the base no option
 * and then, only when a JSON element is passed, hands this object and the element to
 * JsonSerializerHelper.FillOptionProperties. clone builds a fresh instance with the same strict
 * flag, runs _setOption and _copyDataLabelTo, and copies each field here. The shape and the line
 * style go through helpers named _cloneOf rather than having their references copied.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

#nullable enable
namespace GrapeCity.DataVisualization.Options
{
    public class _BELROVANDataLabelOption : _BaseDataLabelOption, IGCESDataLabelOption, ICloneable<IGCESDataLabelOption>
    {
        /// <summary>
        /// Starts null. When set through the property, it holds whatever the coordinate validator
        /// returned, not the raw input.
        /// </summary>
        private string? _offset = null;
        /// <summary>
        /// Starts null. In clone, a non-null shape goes through the shape clone helper instead of
        /// having its reference copied.
        /// </summary>
        private IGCESShapeOption? _shape = null;
        /// <summary>
        /// Both axis placements and the position start at Auto, the angle at Horizontal and the
        /// line type at Straight. These defaults stay in place when no JSON element is given.
        /// </summary>
        private DataLabelAxisPlacement _yPlacement = DataLabelAxisPlacement.Auto;
        private DataLabelAxisPlacement _xPlacement = DataLabelAxisPlacement.Auto;
        private BELROVANPosition _belrovanPosition = BELROVANPosition.Auto;
        private DataLabelAngleType _angle = DataLabelAngleType.Horizontal;
        private ConnectingLineType _connectingLineType = ConnectingLineType.Straight;
        private IStyleOption? _connectingLineStyle = null;

        /// <summary>
        /// Each enum property lists a string converter and a number converter, and both are given
        /// the same enum type.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(ConnectingLineType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(ConnectingLineType))]
        public ConnectingLineType connectingLineType
        {
            get
            {
                return this._connectingLineType;
            }
            set
            {
                if (this._connectingLineType != value)
                {
                    this._connectingLineType = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(DataLabelAngleType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(DataLabelAngleType))]
        public DataLabelAngleType angle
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

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(BELROVANPosition))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(BELROVANPosition))]
        public BELROVANPosition position
        {
            get
            {
                return this._belrovanPosition;
            }
            set
            {
                if (this._belrovanPosition != value)
                {
                    this._belrovanPosition = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(DataLabelAxisPlacement))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(DataLabelAxisPlacement))]
        public DataLabelAxisPlacement xPlacement
        {
            get
            {
                return this._xPlacement;
            }
            set
            {
                if (this._xPlacement != value)
                {
                    this._xPlacement = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(DataLabelAxisPlacement))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(DataLabelAxisPlacement))]
        public DataLabelAxisPlacement yPlacement
        {
            get
            {
                return this._yPlacement;
            }
            set
            {
                if (this._yPlacement != value)
                {
                    this._yPlacement = value;
                }
            }
        }

        /// <summary>
        /// Unlike the enum properties, both converters here get false as their second argument. The
        /// object converter is given the type name _BELROVANShapeOption as a string.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_BELROVANShapeOption")]
        public IGCESShapeOption? shape
        {
            get
            {
                return this._shape;
            }
            set
            {
                // An interface-typed comparison is by reference. A distinct shape object with
                // equal contents still replaces the field.
                if (this._shape != value)
                {
                    this._shape = value;
                }

            }
        }

        [Validator(typeof(_CoordinateValueValidator), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string? offset
        {
            get
            {
                return this._offset;
            }
            set
            {
                // Validation runs before the comparison and the assignment. Whatever the validator
                // does with bad input happens before anything is stored.
                value = new _CoordinateValueValidator(false).validate(value, "offset", this);
                // String comparison is by content, so assigning an equal string leaves the field
                // as it is.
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

        public _BELROVANDataLabelOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            if (option != null)
            {
                // Runs only for a non-null element. With null, every field keeps the default
                // declared above.
                JsonSerializerHelper.FillOptionProperties(this, option, strictMode);
            }
        }

        public IGCESDataLabelOption clone()
        {
            // The copy keeps this instance's strict flag but starts without a JSON element, so
            // nothing is filled from JSON during construction.
            _BELROVANDataLabelOption result = new _BELROVANDataLabelOption(null, _strictMode);
            // _setOption receives whatever option() returns for this instance. Then
            // _copyDataLabelTo copies into result whatever the base copies.
            result._setOption(option());
            this._copyDataLabelTo(result);
            // The fields are assigned directly instead of through the properties, so the offset
            // validator does not run again on the copy. Enums and strings can be shared as they
            // are.
            result._connectingLineType = this._connectingLineType;
            result._offset = this._offset;
            result._angle = this._angle;
            result._belrovanPosition = this._belrovanPosition;
            result._xPlacement = this._xPlacement;
            result._yPlacement = this._yPlacement;
            // Null stays null. Any other shape goes through the shape clone helper.
            result._shape = this._shape == null ? null : _BELROVANShapeOptionCloneMarker._belrovanShapeOptionCloneMarker._cloneOf(this._shape);
            // The line style is handled the same way through the style clone helper.
            result._connectingLineStyle = this._connectingLineStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this._connectingLineStyle);
            return result;
        }
    }
}
