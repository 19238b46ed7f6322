/*
 * Holds a content string and two two-element number lists, a scale and a label center, and each
 * setter routes its value through a validator before storing the result. The content validator
 * rejects null and empty values, while both list validators accept null. The constructor sets
 * content to null directly, resets defaults, then reads any JSON. clone copies the option and the
 * three fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public partial class _RoundLayoutDataLabelForPieShapeOption : _Option, IRoundLayoutDataLabelForPieShapeOption, ICloneable<IRoundLayoutDataLabelForPieShapeOption>
    {
        private string _content;
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [Validator(typeof(_StringValidator), allowNull: false, allowEmpty: false)]
        public string content
        {
            get
            {
                return _content;
            }
            set
            {
                // The validator's return value, not the raw input, is stored; the constructor
                // writes null straight into the field, so content stays null unless
                // _ResetDefaults, the JSON or a later assignment sets it.
                value = new _StringValidator(allowNull: false, allowEmpty: false).validate(value, nameof(content), this);
                if (_content != value)
                {
                    _content = value;
                }
            }
        }

        private List<double> _shapeScale;
        [_JsonDeserializerConverter(typeof(_JsonArrayShapeCenterScaleConverter), 1.0)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [Validator(typeof(_NumberArrayValidator), true, 2, 0, exclusiveMin: true, defaultValue: 1.0, canBeSingleValue: true)]
        public List<double> shapeScale
        {
            get
            {
                return _shapeScale;
            }
            set
            {
                // Configured for two entries each strictly above 0, with 1 as the default and
                // single values permitted; the JSON converter is given 1.0 to match.
                value = new _NumberArrayValidator(allowNull: true, requireLength: 2, minValue: 0, exclusiveMin: true, defaultValue: 1, canBeSingleValue: true)
                        .validate(value, nameof(shapeScale), this);
                if (_shapeScale != value)
                {
                    _shapeScale = value;
                }
            }
        }

        private List<double> _labelCenter;
        [_JsonDeserializerConverter(typeof(_JsonArrayShapeCenterScaleConverter), 0.5)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter))]
        [Validator(typeof(_NumberArrayValidator), true, 2, defaultValue: 0.5)]
        public List<double> labelCenter
        {
            get
            {
                return _labelCenter;
            }
            set
            {
                // Unlike the one for shapeScale, this validator sets no minimum and has
                // canBeSingleValue off, with 0.5 as the default, which its JSON converter also
                // receives.
                value = new _NumberArrayValidator(allowNull: true, requireLength: 2, defaultValue: 0.5, canBeSingleValue: false)
                     .validate(value, nameof(labelCenter), this);
                if (_labelCenter != value)
                {
                    _labelCenter = value;
                }
            }
        }

        public _RoundLayoutDataLabelForPieShapeOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _content = null;   

            _ResetDefaults();

            if (option != null)
            {
                JsonHelper.readObjectFromJson(this, option.Value, strictMode);
            }
        }

        public IRoundLayoutDataLabelForPieShapeOption clone()
        {
            _RoundLayoutDataLabelForPieShapeOption opt = new _RoundLayoutDataLabelForPieShapeOption(strictMode: _strictMode);

            opt._setOption(option());
            opt._content = _content;
            // The lists are assigned by reference, so the clone and the source share the same List
            // instances, and a change to the contents of one shows in the other.
            opt._shapeScale = _shapeScale;
            opt._labelCenter = _labelCenter;

            return opt;
        }
    }
}
