/*
 * Holds bar-plot settings: five nullable numbers, a list of bar groups and a waterfall object,
 * optionally filled from a JSON element when constructed. Each numeric setter sends the new value,
 * this instance, the property name and the current value to the validator engine and stores what
 * it returns. The groups and waterfall setters store the given reference without validation.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _PlotBarOption : _Option, IPlotBarOption
    {
        #region Constructors
        /// <summary>
        /// Passes default instead of option to the base constructor and resets every field before
        /// anything else. Only afterwards, and only when option is non-null, does the initializer
        /// apply the JSON to this instance with the same strictMode.
        /// </summary>
        public _PlotBarOption(
            System.Text.Json.JsonElement? option = default,
            bool? strictMode = default
        )
            : base(default, strictMode)
        {
            _bottomWidth = default;
            _width = default;
            _topWidth = default;
            _groups = default;
            _waterfall = default;
            _overlap = default;
            _neckHeight = default;

            if (option != null) _OptionInitializer.Apply<_PlotBarOption>(this, option, strictMode);
        }
        #endregion

        #region Validators
        private double? _bottomWidth = default;

        /// <summary>
        /// Each numeric property lists two deserializer converters, so a JSON value may be null or
        /// a number. The same validator attribute is used on bottomWidth, topWidth, neckHeight and
        /// width.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? bottomWidth { get => _bottomWidth; set => _bottomWidth = _ValidatorEngine.Validate(value, this, nameof(bottomWidth), _bottomWidth); }

        private double? _topWidth = default;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? topWidth { get => _topWidth; set => _topWidth = _ValidatorEngine.Validate(value, this, nameof(topWidth), _topWidth); }

        private double? _neckHeight = default;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? neckHeight { get => _neckHeight; set => _neckHeight = _ValidatorEngine.Validate(value, this, nameof(neckHeight), _neckHeight); }

        private double? _width = default;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? width { get => _width; set => _width = _ValidatorEngine.Validate(value, this, nameof(width), _width); }

        private double? _overlap = default;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, -1, 1, true)]
        public double? overlap { get => _overlap; set => _overlap = _ValidatorEngine.Validate(value, this, nameof(overlap), _overlap); }

        List<IBarGroupOption> _groups = default;

        /// <summary>
        /// The converters accept null, a JSON array or a JSON object for groups, and each option
        /// converter names _BarGroupOption as its element type.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_BarGroupOption")]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_BarGroupOption")]
        public List<IBarGroupOption> groups { get => _groups; set { if (_groups != value) _groups = value; } }

        IWaterfallOption _waterfall = default;

        /// <summary>
        /// Passes false where the other converters pass true, and accepts only null or a single
        /// object built as _WaterfallOption.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_WaterfallOption")]
        public IWaterfallOption waterfall { get => _waterfall; set { if (_waterfall != value) _waterfall = value; } }
        #endregion
    }
}
