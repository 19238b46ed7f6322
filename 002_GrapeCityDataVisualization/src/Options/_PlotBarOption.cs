/*
 * Holds a set of nullable values behind the IPlotBarOption interface, and every one of them starts
 * unset. The constructor clears every backing field and then, when a JsonElement is supplied,
 * passes itself and the strict-mode flag to JsonOption.to to fill the properties. The five numeric
 * setters pass each incoming value through a _NumberOrNullValidator and store what it returns. The
 * other setters store their input as given. Each setter writes its field only when the new value
 * compares unequal to the current one.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _PlotBarOption : _Option, IPlotBarOption
    {
        private double? _bottomWidth;

        /// <summary>
        /// The stacked converter attributes declare the JSON readers for this property, here a null
        /// reader and a number reader. The Validator attribute repeats the 0 to 1 bounds that the
        /// setter hard-codes, so a change to the limits must be made in both places.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? bottomWidth
        {
            get => _bottomWidth;
            set
            {
                // The field receives the result of validate, not the raw value, and the bounds
                // passed here are 0 and 1.
                var _value = new _NumberOrNullValidator((0 != 0), 0f, 1f, true, false, false, false).validate(value, "bottomWidth", this);

                var _oldValue = _bottomWidth;
                // Nullable double comparison treats null and 0.5 as different and null and null as
                // equal, so assigning null over null leaves the field untouched.
                if (_oldValue != _value)
                {
                    _bottomWidth = _value;
                }
            }
        }

        private double? _topWidth;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? topWidth
        {
            get => _topWidth;
            set
            {
                var _value = new _NumberOrNullValidator((0 != 0), 0f, 1f, true, false, false, false).validate(value, "topWidth", this);

                var _oldValue = _topWidth;
                if (_oldValue != _value)
                {
                    _topWidth = _value;
                }
            }
        }
        private double? _neckHeight;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? neckHeight
        {
            get => _neckHeight;
            set
            {
                var _value = new _NumberOrNullValidator((0 != 0), 0f, 1f, true, false, false, false).validate(value, "neckHeight", this);

                var _oldValue = _neckHeight;
                if (_oldValue != _value)
                {
                    _neckHeight = _value;
                }
            }
        }
        private double? _width;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? width
        {
            get => _width;
            set
            {
                var _value = new _NumberOrNullValidator((0 != 0), 0f, 1f, true, false, false, false).validate(value, "width", this);

                var _oldValue = _width;
                if (_oldValue != _value)
                {
                    _width = _value;
                }
            }
        }
        private double? _overlap;

        /// <summary>
        /// Unlike the other numeric properties, overlap is declared with a range of -1 to 1, and
        /// its setter below builds its validator with the same bounds.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, -1, 1, true)]
        public double? overlap
        {
            get => _overlap;
            set
            {
                // The bounds here are -1 and 1, matching the attribute above, so a negative value
                // such as -0.5 falls within the declared range.
                var _value = new _NumberOrNullValidator((0 != 0), -1f, 1f, true, false, false, false).validate(value, "overlap", this);

                var _oldValue = _overlap;
                if (_oldValue != _value)
                {
                    _overlap = _value;
                }
            }
        }
        private IBorderRadiusOption _borderRadius;

        /// <summary>
        /// Four readers are declared, so this value may arrive as JSON null, a string, a number or
        /// an object mapped to _BorderRadiusOption.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringBorderRadiusOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberBorderRadiusOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_BorderRadiusOption")]
        public IBorderRadiusOption borderRadius
        {
            get => _borderRadius;
            set
            {
                var _value = value;

                var _oldValue = _borderRadius;
                // Because IBorderRadiusOption is an interface type, != compares references here,
                // not contents.
                if (_oldValue != _value)
                {
                    _borderRadius = _value;
                }
            }
        }
        private FunnelType? _funnelType;

        /// <summary>
        /// The enum converters take FunnelType as their target, so the value may be written in JSON
        /// as either a string or a number.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(FunnelType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(FunnelType))]
        public FunnelType? funnelType
        {
            get => _funnelType;
            set
            {
                var _value = value;

                var _oldValue = _funnelType;
                if (_oldValue != _value)
                {
                    _funnelType = _value;
                }
            }
        }
        private List<IBarGroupOption> _groups;

        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_BarGroupOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_BarGroupOption")]
        public List<IBarGroupOption> groups
        {
            get => _groups;
            set
            {
                var _value = value;

                var _oldValue = _groups;
                // List equality is reference equality, so assigning a new list with identical
                // contents still replaces the field. Adding to or removing from the current list
                // in place never passes through this setter.
                if (_oldValue != _value)
                {
                    _groups = _value;
                }
            }
        }
        private IWaterfallOption _waterfall;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_WaterfallOption")]
        public IWaterfallOption waterfall
        {
            get => _waterfall;
            set
            {
                var _value = value;

                var _oldValue = _waterfall;
                if (_oldValue != _value)
                {
                    _waterfall = _value;
                }
            }
        }
        /// <summary>
        /// The base constructor receives null instead of option, so the JSON is applied only once,
        /// below, after the fields are reset.
        /// </summary>
        public _PlotBarOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _bottomWidth = default;
            _topWidth = default;
            _neckHeight = default;
            _width = default;
            _overlap = default;
            _borderRadius = default;
            _funnelType = default;
            _groups = default;
            _waterfall = default;
            // Without an option every property stays null. With one, JsonOption.to populates this
            // instance using the same strictMode that was given to the base.
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
