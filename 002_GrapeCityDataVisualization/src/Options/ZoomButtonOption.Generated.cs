/*
 * Holds the placement, layout and visibility settings for a chart's zoom buttons as a mutable
 * option object. The constructor first writes a default into every backing field. Only when a JSON
 * element is supplied does it hand that element to JsonOption.to, which fills in the values found
 * using the converters named on each property. Each setter writes its field only when the incoming
 * value differs, and the space setter first runs the value through a number-or-null validator, so
 * reads return whatever was last stored or the constructor default.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <inheritdoc cref="IZoomButtonOption"/>
    public class _ZoomButtonOption : _Option, IZoomButtonOption
    {
        private HAlign _hAlign;
        private VAlign _vAlign;
        private IButtonStyleOption _style;
        private bool _showButtons;
        private bool _showZoomInButton;
        private bool _showZoomOutButton;
        private bool _showZoomResetButton;
        /// <summary>
        /// Null after construction; the margin property's converters accept a JSON null, a string,
        /// a number or an object, and the object case is tied to _MarginOption.
        /// </summary>
        private IMarginOption _margin;
        /// <summary>
        /// Starts as null; only values returned by the _NumberOrNullValidator in the space setter
        /// are ever stored here.
        /// </summary>
        private double? _space;
        private GrapeCity.DataVisualization.Chart.Orientation _orientation;

        /// <inheritdoc cref="IZoomButtonOption.orientation"/>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(GrapeCity.DataVisualization.Chart.Orientation))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(GrapeCity.DataVisualization.Chart.Orientation))]
        public GrapeCity.DataVisualization.Chart.Orientation orientation
        {
            get
            {
                return this._orientation;
            }
            set
            {
                if (this._orientation != value)
                {
                    this._orientation = value;
                }
            }
        }

        /// <inheritdoc cref="IZoomButtonOption.space"/>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), true, 0)]
        public double? space
        {
            get
            {
                return this._space;
            }
            set
            {
                // The assignment inside the condition replaces value with the validator's result
                // before the comparison, so the field is compared against, and set to, the
                // validated value rather than the raw input.
                if (this._space != (value = new _NumberOrNullValidator(true, 0, null, false, false, false, false).validate(value, nameof(space), this)))
                {
                    this._space = value;
                }
            }
        }

        /// <inheritdoc cref="IZoomButtonOption.margin"/>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringMarginOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberMarginOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_MarginOption", true)]
        public IMarginOption margin
        {
            get
            {
                return this._margin;
            }
            set
            {
                // Reference comparison on an interface type, so assigning a different margin
                // object with identical contents still replaces the field, and assigning null
                // clears it.
                if ((this._margin != value))
                {
                    this._margin = value;
                }
            }
        }

        /// <inheritdoc cref="IZoomButtonOption.showZoomResetButton"/>
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool showZoomResetButton
        {
            get
            {
                return this._showZoomResetButton;
            }
            set
            {
                if ((this._showZoomResetButton != value))
                {
                    this._showZoomResetButton = value;
                }
            }
        }

        /// <inheritdoc cref="IZoomButtonOption.showZoomOutButton"/>
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool showZoomOutButton
        {
            get
            {
                return this._showZoomOutButton;
            }
            set
            {
                if ((this._showZoomOutButton != value))
                {
                    this._showZoomOutButton = value;
                }
            }
        }

        /// <inheritdoc cref="IZoomButtonOption.showZoomInButton"/>
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool showZoomInButton
        {
            get
            {
                return this._showZoomInButton;
            }
            set
            {
                if ((this._showZoomInButton != value))
                {
                    this._showZoomInButton = value;
                }
            }
        }

        /// <inheritdoc cref="IZoomButtonOption.showButtons"/>
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool showButtons
        {
            get
            {
                return this._showButtons;
            }
            set
            {
                // Stored independently of the three per-button flags; nothing in this class links
                // showButtons to showZoomInButton, showZoomOutButton or showZoomResetButton.
                if ((this._showButtons != value))
                {
                    this._showButtons = value;
                }
            }
        }

        /// <inheritdoc cref="IZoomButtonOption.hAlign"/>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(GrapeCity.DataVisualization.Options.HAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(GrapeCity.DataVisualization.Options.HAlign))]
        public GrapeCity.DataVisualization.Options.HAlign hAlign
        {
            get
            {
                return this._hAlign;
            }
            set
            {
                if (this._hAlign != value)
                {
                    this._hAlign = value;
                }
            }
        }

        /// <inheritdoc cref="IZoomButtonOption.vAlign"/>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(GrapeCity.DataVisualization.Options.VAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(GrapeCity.DataVisualization.Options.VAlign))]
        public GrapeCity.DataVisualization.Options.VAlign vAlign
        {
            get
            {
                return this._vAlign;
            }
            set
            {
                if (this._vAlign != value)
                {
                    this._vAlign = value;
                }
            }
        }

        /// <inheritdoc cref="IZoomButtonOption.style"/>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_ButtonStyleOption")]
        public IButtonStyleOption style
        {
            get
            {
                return this._style;
            }
            set
            {
                // As with margin, this is a reference check; null is accepted and is also the
                // constructor default.
                if ((this._style != value))
                {
                    this._style = value;
                }
            }
        }

        /// <summary>
        /// Passes default as the option to the base, so the JSON in option is applied by this
        /// constructor after the field defaults below are set, rather than before them; strictMode
        /// is forwarded both to the base and to JsonOption.to.
        /// </summary>
        public _ZoomButtonOption(JsonElement? option = null, bool? strictMode = null) : base(default, strictMode)
        {
            // Defaults are no space, buttons aligned right and bottom and laid out vertically,
            // every button shown, and no style or margin. Because they are assigned before the
            // JSON step, any property present in option overrides them while absent properties
            // keep these values.
            this._space = default;
            this._hAlign = GrapeCity.DataVisualization.Options.HAlign.Right;
            this._vAlign = GrapeCity.DataVisualization.Options.VAlign.Bottom;
            this._style = null;
            this._showButtons = true;
            this._showZoomInButton = true;
            this._showZoomOutButton = true;
            this._showZoomResetButton = true;
            this._margin = null;
            this._orientation = GrapeCity.DataVisualization.Chart.Orientation.Vertical;
            // With no option the object keeps only the defaults above; for example, new
            // _ZoomButtonOption() yields hAlign Right, vAlign Bottom, orientation Vertical and all
            // four show flags true.
            if ((option != null))
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
