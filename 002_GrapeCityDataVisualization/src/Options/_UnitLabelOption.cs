/*
 * Describes a unit label: its text, its label and box styles, and an angle kept within -90 to 90
 * by a validator. Each setter stores the incoming value when it differs from the current one. The
 * constructor resets all four fields to null before applying any JSON element through
 * JsonOption.to.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _UnitLabelOption : _Option, IUnitLabelOption, IOption
    {
        private string _text;
        private ILabelStyleOption _textStyle;
        private IStyleOption _style;
        private double? _labelAngle;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { true })]
        public string text
        {
            get { return _text; }
            set
            {
                if (_text != value)
                    _text = value;
            }
        }

        /// <summary>
        /// When read from a JSON object, textStyle is built as _LabelStyleOption and is held
        /// through the ILabelStyleOption interface.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { false })]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), new object[] { false, "_LabelStyleOption" })]
        public ILabelStyleOption textStyle
        {
            get { return _textStyle; }
            set
            {
                if ((object)_textStyle != (object)value)
                    _textStyle = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), new object[] { true })]
        public IStyleOption style
        {
            get { return _style; }
            set
            {
                if ((object)_style != (object)value)
                    _style = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] { true })]
        [Validator(typeof(_NumberOrNullValidator), new object[] { false, -90, 90, true })]
        public double? labelAngle
        {
            get { return _labelAngle; }
            set
            {
                // Each value goes through _NumberOrNullValidator with bounds -90 and 90 before the
                // comparison, so what is stored is the validator's result and not necessarily the
                // raw input.
                value = new _NumberOrNullValidator(false, -90, 90, true, false, false, false).validate(value, "", this);
                if (_labelAngle != value)
                    _labelAngle = value;
            }
        }

        public _UnitLabelOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            text = null;
            // Writes the backing field directly, so this null default skips the angle validator;
            // only writes through the property pass through it.
            _labelAngle = null;
            textStyle = null;
            style = null;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
