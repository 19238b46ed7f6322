/*
 * Holds text placement settings on top of the inherited data-label options: position, placement,
 * offset, line position, maximum width, angle and connecting-line style. Each property's converter
 * attributes list the JSON forms it accepts, and the setters for maxWidth and angle pass values
 * through a validator before storing them. The constructor sets defaults (end for placement and
 * linePosition, 0 for offset, null for the rest) and deserializes a JSON element only when one is
 * given. _copyPlotConfigTextTo runs the inherited data-label copy and then copies these fields,
 * cloning the connecting-line style.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public abstract class _BasePlotConfigTextOption : _BaseDataLabelOption, IPlotConfigTextOption
    {
        #region IPlotConfigTextOption

        /// <summary>
        /// This field is nullable, so position can stay unset. JSON may supply it as null, a string
        /// or a number, and the last two are converted to TextPosition.
        /// </summary>
        private TextPosition? positionField;
        /// <summary>
        /// position
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(TextPosition))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(TextPosition))] 
        public TextPosition? position
        {
            get
            {
                return this.positionField;
            }
            set
            {
                if (this.positionField != value)
                {
                    this.positionField = value;
                }
            }
        }

        /// <summary>
        /// This field is not nullable and no null converter is listed, so placement always holds a
        /// Placement value; it is end unless set otherwise.
        /// </summary>
        private Placement placementField;
        /// <summary>
        /// placement
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Placement))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Placement))] 
        public Placement placement
        {
            get
            {
                return this.placementField;
            }
            set
            {
                if (this.placementField != value)
                {
                    this.placementField = value;
                }
            }
        }

        /// <summary>
        /// Only a number converter is listed for offset, with false as its flag; the default is 0.
        /// </summary>
        private double offsetField;
        /// <summary>
        /// offset
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)] 
        public double offset
        {
            get
            {
                return this.offsetField;
            }
            set
            {
                if (this.offsetField != value)
                {
                    this.offsetField = value;
                }
            }
        }

        private LinePosition linePositionField;
        /// <summary>
        /// linePosition
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(LinePosition))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(LinePosition))] 
        public LinePosition linePosition
        {
            get
            {
                return this.linePositionField;
            }
            set
            {
                if (this.linePositionField != value)
                {
                    this.linePositionField = value;
                }
            }
        }

        private double? maxWidthField;
        /// <summary>
        /// maxWidth
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)] 
        [Validator(typeof(_NumberOrNullValidator), true, 0)]
        public double? maxWidth
        {
            get
            {
                return this.maxWidthField;
            }
            set
            {
                // The validator's return value replaces the argument before it is compared and
                // stored.
                value = new _NumberOrNullValidator(true, 0).validate(value, "maxWidth", this);
                if (this.maxWidthField != value)
                {
                    this.maxWidthField = value;
                }
            }
        }

        private double? angleField;
        /// <summary>
        /// angle
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringAutoNumberConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)] 
        [Validator(typeof(_PlotConfigTextAngleValidator), false)]
        public double? angle
        {
            get
            {
                return this.angleField;
            }
            set
            {
                // Angle is checked by _PlotConfigTextAngleValidator rather than the number
                // validator, and its result is what gets stored.
                value = new _PlotConfigTextAngleValidator(false).validate(value, "angle", this);
                if (this.angleField != value)
                {
                    this.angleField = value;
                }
            }
        }

        private IStyleOption connectingLineStyleField;
        /// <summary>
        /// connectingLineStyle
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanStyleOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)] 
        public IStyleOption connectingLineStyle
        {
            get
            {
                return this.connectingLineStyleField;
            }
            set
            {
                if (this.connectingLineStyleField != value)
                {
                    this.connectingLineStyleField = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// base receives null, so the inherited constructor does not deserialize; the JSON is
        /// applied here, after the defaults below.
        /// </summary>
        public _BasePlotConfigTextOption(Nullable<JsonElement> option = null, Nullable<bool> strictMode = null) : base(null, strictMode)
        {
            #region IPlotConfigTextOption

            this.positionField = null;

            this.placementField = Placement.end;

            this.offsetField = 0;

            this.linePositionField = LinePosition.end;

            this.maxWidthField = null;

            this.angleField = null;

            this.connectingLineStyleField = null;
            #endregion

            // With no JSON element, the defaults above are the final state.
            if (!option.HasValue)
                return;

            _JsonOptionDeserializationUtility._deserializeOption<_BasePlotConfigTextOption>(this, option, strictMode);
        }

        protected void _copyPlotConfigTextTo(_BasePlotConfigTextOption other)
        {
            // The inherited data-label fields are copied before the ones declared in this class.
            this._copyDataLabelTo(other);

            #region IPlotConfigTextOption
            // Enums, double and double? copy by value, so these assignments leave the source and
            // target independent.
            other.positionField = this.positionField;

            other.placementField = this.placementField;

            other.offsetField = this.offsetField;

            other.linePositionField = this.linePositionField;

            other.maxWidthField = this.maxWidthField;

            other.angleField = this.angleField;

            // Only this field holds an option object, so it alone goes through the style clone
            // maker; null is kept as null.
            other.connectingLineStyleField = this.connectingLineStyleField == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this.connectingLineStyleField);
            #endregion
        }

    }
}
