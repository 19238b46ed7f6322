/*
 * Settings for a legend gradient: an enabled flag, optional min and max bounds, a unit step and a
 * color palette, all filled from a JSON element by JsonOption.to. The unit and palette setters
 * pass every incoming value through a validator and store what the validator returns, not the raw
 * input. Unlike the sibling options, the constructor resets no fields, so defaults come from the
 * field initializers.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Options
{
    public class _LegendGradientOption : _Option, ILegendGradientOption
    {
        /// <summary>
        /// Starts as true, so a JSON element with no enabled key leaves the gradient enabled.
        /// </summary>
        private bool _enabled = true;
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), false)]
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                }
            }
        }

        private double? _min;
        /// <summary>
        /// Null means no min is given, and JSON may supply either null or a number.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? min
        {
            get => _min;
            set
            {
                if (_min != value)
                {
                    _min = value;
                }
            }
        }

        private double? _max;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? max
        {
            get => _max;
            set
            {
                if (_max != value)
                {
                    _max = value;
                }
            }
        }

        private double? _unit;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), true, 0, null)]
        public double? unit
        {
            get => _unit;
            set
            {
                // The incoming value is replaced by the validator's result before the comparison,
                // so the field holds the validated value.
                value = new _NumberOrNullValidator(true, 0, null).validate(value, "unit", this);

                if (_unit != value)
                {
                    _unit = value;
                }
            }
        }

        private List<string> _palette;
        /// <summary>
        /// The palette may be a JSON array, a single string split on "," into a list of strings, or
        /// null.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayPaletteConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter), true, ",")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [Validator(typeof(_PaletteValidator), true)]
        public List<string> palette
        {
            get => _palette;
            set
            {
                // As with unit, the validator's return value is the one that is compared and
                // stored.
                value = new _PaletteValidator(true).validate(value, "palette", this);

                if (_palette != value)
                {
                    _palette = value;
                }
            }
        }

        /// <summary>
        /// No fields are reset here, so enabled stays true and the nullable members stay null until
        /// the JSON sets them.
        /// </summary>
        public _LegendGradientOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
