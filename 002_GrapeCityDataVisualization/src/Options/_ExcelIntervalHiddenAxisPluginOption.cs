/*
 * Holds three interval settings for a plugin option, majorTickInterval, minorTickInterval and
 * labelInterval, each starting at 1. Every setter passes the incoming value through a
 * _NumberValidator and keeps what that returns. The constructor writes the backing fields
 * directly, skipping the validators, and then, if JSON is supplied, lets JsonOption.to fill the
 * instance.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _ExcelIntervalHiddenAxisPluginOption : _Option, IExcelIntervalHiddenAxisPluginOption
    {
        /// <summary>
        /// Only this initializer gives 1; the other two fields default to 0 here, but the
        /// constructor sets all three to 1, so the constructor decides the starting values.
        /// </summary>
        private double _majorTickInterval = 1;
        private double _minorTickInterval;
        private double _labelInterval;

        [_JsonDeserializerConverter(typeof(_JsonIntegerConverter), true)]
        [Validator(typeof(_NumberValidator), true, 1, null, true)]
        public double majorTickInterval
        {
            get { return _majorTickInterval; }
            set
            {
                // The validator's return value replaces the assigned one, so the stored value can
                // differ from what the caller passed.
                value = new _NumberValidator(true, 1, null, true, false).validate(value, "majorTickInterval", this);
                if (_majorTickInterval != value)
                {
                    _majorTickInterval = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonIntegerConverter), true)]
        [Validator(typeof(_NumberValidator), true, 1, null, true)]
        public double minorTickInterval
        {
            get { return _minorTickInterval; }
            set
            {
                value = new _NumberValidator(true, 1, null, true, false).validate(value, "minorTickInterval", this);
                if (_minorTickInterval != value)
                {
                    _minorTickInterval = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonIntegerConverter), true)]
        [Validator(typeof(_NumberValidator), true, 1, null, true)]
        public double labelInterval
        {
            get { return _labelInterval; }
            set
            {
                value = new _NumberValidator(true, 1, null, true, false).validate(value, "labelInterval", this);
                if (_labelInterval != value)
                {
                    _labelInterval = value;
                }
            }
        }

        /// <summary>
        /// The base receives null instead of option, so the JSON is applied only here, after the
        /// defaults, and the defaults cannot overwrite it.
        /// </summary>
        public _ExcelIntervalHiddenAxisPluginOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            _majorTickInterval = 1;
            _minorTickInterval = 1;
            _labelInterval = 1;

            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
