/*
 * Extends the base data-label settings with a connecting-line style, an overlap flag, a shape and
 * a distance to the connecting line, each filled from JSON through its converter attributes. The
 * constructor resets defaults, then forces the connecting-line style to null before reading JSON,
 * so only JSON or a later assignment gives it a value. clone copies the inherited data-label
 * settings and passes the two nested options through their clone markers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public partial class _RoundLayoutDataLabelForPieOption : _BaseDataLabelOption, IRoundLayoutDataLabelForPieOption, ICloneable<IRoundLayoutDataLabelForPieOption>
    {
        private IRoundLayoutDataLabelForPieConnectingLineOption _connectingLineStyle = null;
        /// <summary>
        /// JSON may give this as a boolean through a dedicated converter, as an object built into
        /// _RoundLayoutDataLabelForPieConnectingLineOption, or as null.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonBooleanRoundLayoutDataLabelForPieConnectingLineOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), nameof(_RoundLayoutDataLabelForPieConnectingLineOption), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public IRoundLayoutDataLabelForPieConnectingLineOption connectingLineStyle
        {
            get
            {
                return _connectingLineStyle;
            }
            set
            {
                if (_connectingLineStyle != value)
                {
                    // Assigning null while a style is set replaces it with a fresh default
                    // connecting-line option instead of clearing it; if the field is already null,
                    // assigning null leaves it null, because the equality check skips this body.
                    if (value == null)
                    {
                        value = new _RoundLayoutDataLabelForPieConnectingLineOption();
                    }
                    
                    _connectingLineStyle = value;
                }
            }
        }

        private bool _hideOverlap;
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter))]
        public bool hideOverlap
        {
            get
            {
                return _hideOverlap;
            }
            set
            {
                if (_hideOverlap != value)
                {
                    _hideOverlap = value;
                }
            }
        }

        private IRoundLayoutDataLabelForPieShapeOption _shape;
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), nameof(_RoundLayoutDataLabelForPieShapeOption))]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        public IRoundLayoutDataLabelForPieShapeOption shape
        {
            get
            {
                return _shape;
            }
            set
            {
                if (_shape != value)
                {
                    _shape = value;
                }
            }
        }

        private double _distanceToConnectingLine;
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter))]
        [Validator(typeof(_NumberValidator), isFinite: true, minValue: 0, exclusiveMin: true)]
        public double distanceToConnectingLine
        {
            get
            {
                return _distanceToConnectingLine;
            }
            set
            {
                // The validator is set for a finite number strictly above 0 with fractions
                // allowed, and its return value is what gets stored; by that rule 0 is outside the
                // range while 0.5 is inside.
                value = new _NumberValidator(exclusiveMin: true, minValue: 0, isFinite: true, allowFloat: true).validate(value, nameof(distanceToConnectingLine), this);
                if (_distanceToConnectingLine != value)
                {
                    _distanceToConnectingLine = value;
                }
            }
        }

        public _RoundLayoutDataLabelForPieOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _ResetDefaults();

            // Written after _ResetDefaults and without the setter, so any default that call gave
            // is discarded and the setter's null replacement does not apply here.
            _connectingLineStyle = null;
            
            if (option != null)
            {
                JsonHelper.readObjectFromJson(this, option.Value, strictMode);
            }
        }
        public new IRoundLayoutDataLabelForPieOption clone()
        {
            _RoundLayoutDataLabelForPieOption opt = new _RoundLayoutDataLabelForPieOption(strictMode: _strictMode);

            opt._setOption(option());
            _copyDataLabelTo(opt);
            opt._hideOverlap = _hideOverlap;
            // Shape and connecting-line style are copied through the clone markers' _cloneOf, with
            // null kept as null; the fields are written directly, so the null replacement in the
            // connectingLineStyle setter is bypassed.
            opt._shape = _shape == null ? null : _RoundLayoutDataLabelForPieShapeOptionCloneMarker._defaultCloneMarker._cloneOf(_shape);
            opt._connectingLineStyle = _connectingLineStyle == null ? null : _RoundLayoutDataLabelForPieConnectingLineOptionCloneMarker._defaultCloneMarker._cloneOf(_connectingLineStyle);

            return opt;
        }
    }
}
