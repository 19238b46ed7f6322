/*
 * Holds bar sizing settings (several widths, a neck height and an overlap), a border radius option
 * and a funnel type. Each numeric setter runs its value through a number-or-null validator and
 * stores what the validator returns. The constructor builds the base with no element and then
 * fills these properties from an optional JSON element.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _BarOption : _Option, IBarOption
    {
        /// <summary>
        /// Each backing field starts as null or the default enum member and keeps that value until
        /// a setter or the JSON load assigns it.
        /// </summary>
        private double? _neckHeight;
        private double? _width;
        private double? _bottomWidth;
        private double? _topWidth;
        private double? _overlap;
        private IBorderRadiusOption _borderRadius;
        private FunnelType _funnelType;

        /// <summary>
        /// Deserializer converters are listed once per JSON value kind, here null and number. The
        /// Validator attribute carries the same arguments as the validator built in the setter, so
        /// keep the two identical when the allowed input changes.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? width
        {
            get { return _width; }
            set
            {
                // The setter stores the validator's result, not the raw value, so the validator
                // decides what ends up stored. bottomWidth, topWidth and neckHeight follow the
                // same pattern with the same arguments.
                value = new _NumberOrNullValidator(false, 0, 1, true).validate(value, nameof(width), this);
                if (_width != value)
                    _width = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? bottomWidth
        {
            get { return _bottomWidth; }
            set
            {
                value = new _NumberOrNullValidator(false, 0, 1, true).validate(value, nameof(bottomWidth), this);
                if (_bottomWidth != value)
                    _bottomWidth = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? topWidth
        {
            get { return _topWidth; }
            set
            {
                value = new _NumberOrNullValidator(false, 0, 1, true).validate(value, nameof(topWidth), this);
                if (_topWidth != value)
                    _topWidth = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
        public double? neckHeight
        {
            get { return _neckHeight; }
            set
            {
                value = new _NumberOrNullValidator(false, 0, 1, true).validate(value, nameof(neckHeight), this);
                if (_neckHeight != value)
                    _neckHeight = value;
            }
        }

        /// <summary>
        /// Overlap differs from the width settings only in its second validator argument, which is
        /// -1 here where the others use 0. It is changed in both the attribute and the setter.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, -1, 1, true)]
        public double? overlap
        {
            get { return _overlap; }
            set
            {
                value = new _NumberOrNullValidator(false, -1D, 1, true).validate(value, nameof(overlap), this);
                if (_overlap != value)
                    _overlap = value;
            }
        }

        /// <summary>
        /// A border radius can come from JSON null, a string, a number or an object, and objects
        /// are built as _BorderRadiusOption. No validator runs, so any value, including null, is
        /// stored as given.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringBorderRadiusOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberBorderRadiusOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_BorderRadiusOption")]
        public IBorderRadiusOption borderRadius
        {
            get { return _borderRadius; }
            set
            {
                if (_borderRadius != value)
                    _borderRadius = value;
            }
        }

        /// <summary>
        /// The funnel type can be read either from the enum member's name as a string or from its
        /// numeric value.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(FunnelType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(FunnelType))]
        public FunnelType funnelType
        {
            get { return _funnelType; }
            set
            {
                if (_funnelType != value)
                    _funnelType = value;
            }
        }

        /// <summary>
        /// The base receives null instead of the element, so the JSON is applied here, after base
        /// construction. strictMode goes to both the base and the loader.
        /// </summary>
        public _BarOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            // With no element nothing is loaded, and every property keeps its default: null for
            // the numbers and the border radius, and the default member for funnelType.
            if (option.HasValue)
                JsonOption.to(this, option, strictMode);
        }
    }
}
