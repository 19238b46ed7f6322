/*
 * Holds data-label settings on top of _BaseDataLabelOption: connecting-line type and style, angle,
 * position, x and y placement, shape and offset. Each property stores into a private field whose
 * initializer is its default. Its attributes list the JSON converters and, for offset, the
 * validator. The constructor fills properties from a JsonElement through JsonOption.to. clone
 * builds a fresh instance with the same strict mode and copies the base state, the enum values and
 * the nested options into it.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _BELROVANDataLabelOption :_BaseDataLabelOption, IGCESDataLabelOption, ICloneable<IGCESDataLabelOption>
    {

		/// <summary>
		/// Each enum property carries one string-enum and one number-enum converter attribute for
		/// its own enum type. The setters in this class store only when the new value differs, so
		/// assigning the current value changes nothing.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(ConnectingLineType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(ConnectingLineType))]
        public ConnectingLineType connectingLineType{
            get => _connectingLineType;
            set{
                if(_connectingLineType != value){
                    _connectingLineType = value;
                }
            }
        }
		/// <summary>
		/// The defaults here and below (Always, Horizontal, Outside, Near, Near, then null for
		/// shape, offset and connecting-line style) are what the properties hold when the
		/// constructor gets no option.
		/// </summary>
		private ConnectingLineType _connectingLineType = ConnectingLineType.Always;

		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(DataLabelAngleType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(DataLabelAngleType))]
        public DataLabelAngleType angle{
            get => _angle;
            set{
                if(_angle != value){
                    _angle = value;
                }
            }
        }
		private DataLabelAngleType _angle = DataLabelAngleType.Horizontal;

		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(BELROVANPosition))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(BELROVANPosition))]
        public BELROVANPosition position{
            get => _position;
            set{
                if(_position != value){
                    _position = value;
                }
            }
        }
		private BELROVANPosition _position = BELROVANPosition.Outside;

		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(DataLabelAxisPlacement))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(DataLabelAxisPlacement))]
        public DataLabelAxisPlacement xPlacement{
            get => _xPlacement;
            set{
                if(_xPlacement != value){
                    _xPlacement = value;
                }
            }
        }
		private DataLabelAxisPlacement _xPlacement = DataLabelAxisPlacement.Near;

		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(DataLabelAxisPlacement))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(DataLabelAxisPlacement))]
        public DataLabelAxisPlacement yPlacement{
            get => _yPlacement;
            set{
                if(_yPlacement != value){
                    _yPlacement = value;
                }
            }
        }
		private DataLabelAxisPlacement _yPlacement = DataLabelAxisPlacement.Near;

		/// <summary>
		/// Unlike the enum properties, shape's converters pass false, and the object converter
		/// names its target with nameof(_BELROVANShapeOption), so renaming that class keeps the
		/// reference in step.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, nameof(_BELROVANShapeOption))]
        public IGCESShapeOption shape{
            get => _shape;
            set{
                if(_shape != value){
                    _shape = value;
                }
            }
        }
		private IGCESShapeOption _shape = null;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_CoordinateValueValidator), false)]
        public string offset
        {
            get => _offset;
            set
            {
                // The validator's return value replaces the incoming value, so the stored offset
                // is whatever _CoordinateValueValidator(false) hands back. Its false argument
                // matches the Validator attribute above, and the two must be changed together.
                value = new _CoordinateValueValidator(false).validate(value, nameof(offset), this);
                if(_offset != value)
                {
                    _offset = value;
                }
            }
        }
		private string _offset = null;

		/// <summary>
		/// connectingLineStyle lists three converters: null, boolean-style and object-style.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanStyleOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption connectingLineStyle{
            get => _connectingLineStyle;
            set{
                if(_connectingLineStyle != value){
                    _connectingLineStyle = value;
                }
            }
        }
		private IStyleOption _connectingLineStyle = null;

        /// <summary>
        /// Null goes to the base constructor and the JSON is applied here, after every field
        /// initializer has run; with no option the defaults stand. strictMode is passed both to the
        /// base and to JsonOption.to.
        /// </summary>
        public _BELROVANDataLabelOption(JsonElement? option = null, bool? strictMode = null)
            : base((JsonElement?)null, strictMode)
        {

            if(option.HasValue)
                JsonOption.to(this, option, strictMode);
        }

        public IGCESDataLabelOption clone(){
            // Starts from an option-less instance with the same strict mode, so no JSON is
            // reapplied; every value is then copied across one by one.
            var dest = new _BELROVANDataLabelOption((System.Text.Json.JsonElement?)null, this._strictMode);
            dest.position = this.position;
            // _setOption(option()) and _copyDataLabelTo carry over the base-class state; the
            // remaining lines copy this class's own members.
            dest._setOption(this.option());
            this._copyDataLabelTo(dest);
            dest.angle = this.angle;
            // _offset is written to the field directly, skipping the setter's validator. The
            // source value either went through that validator when it was assigned or is the null
            // default.
            dest._offset = this._offset;
            // Shape and, below, connecting-line style go through their clone makers' _cloneOf
            // instead of being assigned as they are; a null source stays null.
            dest.shape = this.shape != null ? _BELROVANShapeOptionCloneMarker._belrovanShapeOptionCloneMarker._cloneOf(this.shape) : null;
            dest.xPlacement = this.xPlacement;
            dest.yPlacement = this.yPlacement;
            dest.connectingLineType = this.connectingLineType;
            dest.connectingLineStyle = this.connectingLineStyle != null ? _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this.connectingLineStyle) : null;
            return dest;
        }

    }
}
