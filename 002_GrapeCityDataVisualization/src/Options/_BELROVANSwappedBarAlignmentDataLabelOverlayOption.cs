/*
 * Holds the settings of a data label that has separate horizontal and vertical alignment, the
 * horizontal one typed as SwapBarHAlign, together with offset, angle, shape and connecting-line
 * style. Each value lives in a private field behind a property, and only offset is validated in
 * its setter. The constructor resets every field and afterwards applies an optional JSON element
 * with JsonOption.to, so JSON values win over the defaults. The clone method builds a new instance
 * with the same strict mode, copies the base and data-label state into it, and then copies each
 * field.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _BELROVANSwappedBarAlignmentDataLabelOverlayOption : _BaseDataLabelOption, IGCESSwappedBarAlignmentDataLabelOption, ICloneable<IGCESSwappedBarAlignmentDataLabelOption>
    {
        private string _offset;
        private VAlign _vAlign;
        private SwapBarHAlign _hAlign;
        private double? _angle;
        private DataLabelShapeType? _shape;
        private IStyleOption _connectingLineStyle;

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

        /// <summary>
        /// vAlign and hAlign are non-nullable and take no _JsonNullConverter; both start at the
        /// default value of their enum.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(VAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(VAlign))]
        public VAlign vAlign
        {
            get { return _vAlign; }
            set
            {
                if (_vAlign != value)
                {
                    _vAlign = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(SwapBarHAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(SwapBarHAlign))]
        public SwapBarHAlign hAlign
        {
            get { return _hAlign; }
            set
            {
                if (_hAlign != value)
                {
                    _hAlign = value;
                }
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
                // The value returned by _CoordinateValueValidator, not the one passed in, is the
                // value that gets compared and stored.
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
        /// option is held back from the base constructor so that the JSON lands only after
        /// init_props has set the defaults; reversing that order would discard the parsed values.
        /// </summary>
        public _BELROVANSwappedBarAlignmentDataLabelOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            #region init_props
            _offset = null;
            _angle = null;
            _hAlign = default(SwapBarHAlign);
            _vAlign = default(VAlign);
            _shape = null;
            _connectingLineStyle = null;
            #endregion
            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }

        public IGCESSwappedBarAlignmentDataLabelOption clone()
        {
            _BELROVANSwappedBarAlignmentDataLabelOverlayOption __clone = default;
            JsonElement? initOption = default;
            bool? _strictMode = this._strictMode;
            // A null initOption means the new instance begins at its constructor defaults, and
            // _setOption and _copyDataLabelTo run before the field copies below.
            __clone = new _BELROVANSwappedBarAlignmentDataLabelOverlayOption(initOption, _strictMode);
            __clone._setOption(option());
            _copyDataLabelTo(__clone);
            #region clone_props
            // _offset goes straight into the field, which avoids validating a second time a value
            // that was validated when it was stored here; the other fields go through their
            // setters.
            __clone._offset = _offset;
            __clone.hAlign = hAlign;
            __clone.vAlign = vAlign;
            __clone.shape = shape;
            __clone.angle = angle;
            // For the clone, a non-null style is replaced by the result of _cloneOf, while a null
            // style is kept as null.
            __clone.connectingLineStyle = connectingLineStyle != null ? _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(connectingLineStyle) : null;
            #endregion
            return __clone;
        }
    }
}
