/*
 * Defines three pie data-label option objects: the label itself, the line connecting a label to
 * its slice, and an optional shape drawn around a label. Each constructor passes null to its base,
 * resets its own fields to defaults, and only then hands any JSON to JsonOption.to, so values from
 * JSON land on top of the defaults. The label option holds the other two as child options, and its
 * clone copies them through their clone markers. Most setters store a value only when it differs,
 * and some run a validator first and keep whatever the validator returns.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Holds two optional lengths for the connecting line, on top of the style settings inherited
    /// from _BaseStyleOption.
    /// </summary>
    public class _RoundLayoutDataLabelForPieConnectingLineOption : _BaseStyleOption, IRoundLayoutDataLabelForPieConnectingLineOption, ICloneable<IRoundLayoutDataLabelForPieConnectingLineOption>
    {
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? length
        {
            get => _length;
            set
            {
                if (_length != value)
                {
                    _length = value;
                }
            }
        }
        private double? _length;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? length2
        {
            get => _length2;
            set
            {
                if (_length2 != value)
                {
                    _length2 = value;
                }
            }
        }
        private double? _length2;

        /// <summary>
        /// The base receives null instead of option, so the JSON is applied here after both lengths
        /// are reset to null; doing it in the base would let these resets wipe values just read.
        /// </summary>
        public _RoundLayoutDataLabelForPieConnectingLineOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _length = null;
            _length2 = null;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }

        /// <summary>
        /// Builds the copy with the same strict mode, then copies the raw option, the inherited
        /// style and both lengths in that order.
        /// </summary>
        public IRoundLayoutDataLabelForPieConnectingLineOption clone()
        {
            var ret = new _RoundLayoutDataLabelForPieConnectingLineOption(null, _strictMode);
            ret._setOption(option());
            _copyStyleTo(ret);
            // The lengths are nullable doubles, so writing the backing fields directly carries a
            // null length over unchanged.
            ret._length2 = _length2;
            ret._length = _length;
            return ret;
        }
    }

    /// <summary>
    /// Pie data-label settings: the connecting-line style, overlap hiding, an optional shape and
    /// the gap between label and line, on top of the common data-label settings.
    /// </summary>
    public class _RoundLayoutDataLabelForPieOption : _BaseDataLabelOption, IRoundLayoutDataLabelForPieOption, ICloneable<IRoundLayoutDataLabelForPieOption>
    {
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanRoundLayoutDataLabelForPieConnectingLineOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_RoundLayoutDataLabelForPieConnectingLineOption")]
        public IRoundLayoutDataLabelForPieConnectingLineOption connectingLineStyle
        {
            get => _connectingLineStyle;
            set
            {
                if (_connectingLineStyle != value)
                {
                    // Assigning null through the setter never clears the style; it installs a
                    // fresh connecting-line option with default lengths, so code reading the
                    // property after an assignment gets an object.
                    if (value == null)
                    {
                        value = new _RoundLayoutDataLabelForPieConnectingLineOption(null, null);
                    }
                    _connectingLineStyle = value;
                }
            }
        }
        /// <summary>
        /// Can still be null, because the constructor and clone write this field directly and skip
        /// the null replacement in the setter.
        /// </summary>
        private IRoundLayoutDataLabelForPieConnectingLineOption _connectingLineStyle;

        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool hideOverlap
        {
            get => _hideOverlap;
            set
            {
                if (value != _hideOverlap)
                {
                    _hideOverlap = value;
                }
            }
        }
        private bool _hideOverlap;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_RoundLayoutDataLabelForPieShapeOption")]
        public IRoundLayoutDataLabelForPieShapeOption shape
        {
            get => _shape;
            set
            {
                if (_shape != value)
                {
                    _shape = value;
                }
            }
        }
        private IRoundLayoutDataLabelForPieShapeOption _shape;

        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberValidator), false, 0, null, true)]
        public double distanceToConnectingLine
        {
            get => _distanceToConnectingLine;
            set
            {
                // The validator runs before the equality check and its return value is what gets
                // stored, so the kept value may differ from the one passed in.
                value = new _NumberValidator(false, 0, null, true, false).validate(value, "RoundLayoutDataLabelForPie", this);
                if (_distanceToConnectingLine != value)
                {
                    _distanceToConnectingLine = value;
                }
            }
        }
        private double _distanceToConnectingLine;

        public _RoundLayoutDataLabelForPieOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _connectingLineStyle = null;
            // Overlapping labels are hidden unless the JSON or a caller turns this off.
            _hideOverlap = true;
            _shape = null;
            _distanceToConnectingLine = 0;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }

        public IRoundLayoutDataLabelForPieOption clone()
        {
            // The copy starts from the same strict mode and raw option, and the base data-label
            // settings are copied before the pie-specific ones.
            var ret = new _RoundLayoutDataLabelForPieOption(null, _strictMode);
            ret._setOption(option());
            _copyDataLabelTo(ret);
            ret.hideOverlap = hideOverlap;
            // A null shape stays null, since the backing field is written directly and no default
            // shape is created.
            ret._shape = shape == null ? null : _RoundLayoutDataLabelForPieShapeOptionCloneMarker._defaultCloneMarker._cloneOf(shape);
            // The null test reads the property but the clone is made from the field; both hold the
            // same reference, so the result is the same.
            ret._connectingLineStyle = connectingLineStyle == null ? null : _RoundLayoutDataLabelForPieConnectingLineOptionCloneMarker._defaultCloneMarker._cloneOf(_connectingLineStyle);
            return ret;
        }
    }

    /// <summary>
    /// Shape settings for a pie label: the content text, a two-number scale and a two-number label
    /// centre.
    /// </summary>
    public class _RoundLayoutDataLabelForPieShapeOption : _Option, IRoundLayoutDataLabelForPieShapeOption, ICloneable<IRoundLayoutDataLabelForPieShapeOption>
    {
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        [Validator(typeof(_StringValidator), false, false)]
        public string content
        {
            get => _content;
            set
            {
                // Each setter here validates first and stores the validator's result, not the raw
                // argument.
                value = new _StringValidator(false, false).validate(value, "RoundLayoutDataLabelForPieShape", this);
                if (_content != value)
                {
                    _content = value;
                }
            }
        }
        private string _content;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonArrayShapeCenterScaleConverter), true, 1)]
        [Validator(typeof(_NumberArrayValidator), true, 2, 0, null, false, 1, true)]
        public List<double> shapeScale
        {
            get => _shapeScale;
            set
            {
                value = new _NumberArrayValidator(true, 2, 0, null, false, 1, true, false).validate(value, "RoundLayoutDataLabelForPieShape", this);
                if (_shapeScale != value)
                {
                    _shapeScale = value;
                }
            }
        }
        private List<double> _shapeScale;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonArrayShapeCenterScaleConverter), true, 0.50)]
        [Validator(typeof(_NumberArrayValidator), true, 2, null, null, false, 0.50)]
        public List<double> labelCenter
        {
            get => _labelCenter;
            set
            {
                value = new _NumberArrayValidator(true, 2, null, null, false, 0.50, false, false).validate(value, "RoundLayoutDataLabelForPieShape", this);
                if (_labelCenter != value)
                {
                    _labelCenter = value;
                }
            }
        }
        private List<double> _labelCenter;

        public _RoundLayoutDataLabelForPieShapeOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _content = null;
            _shapeScale = null;
            _labelCenter = null;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }

        public IRoundLayoutDataLabelForPieShapeOption clone()
        {
            _RoundLayoutDataLabelForPieShapeOption ret = new _RoundLayoutDataLabelForPieShapeOption(null, _strictMode);
            ret._setOption(option());
            ret._content = _content;
            // Both list fields are assigned by reference, so the copy and the original share the
            // same List instances, and changing an element in one shows up in the other.
            ret._shapeScale = _shapeScale;
            ret._labelCenter = _labelCenter;
            return ret;
        }
    }
}
