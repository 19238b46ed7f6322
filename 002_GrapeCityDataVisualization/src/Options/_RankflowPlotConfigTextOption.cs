/*
 * Holds text settings for a rankflow plot: an optional width and height, and a flag for labelling
 * null rankflow entries, added to the shared plot-config text settings from the base class. The
 * constructor sets defaults first. When a JSON element is supplied, _OptionParser then overwrites
 * them. clone builds a fresh instance and copies the base settings, the option source and every
 * field across.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _RankflowPlotConfigTextOption : _BasePlotConfigTextOption, IRankflowPlotConfigTextOption,
        ICloneable<IRankflowPlotConfigTextOption>
    {
        private double? __width;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), true, 0)]
        public double? width
        {
            get
            {
                return __width;
            }
            set
            {
                // The value stored is whatever validate returns, not the raw input. The validator
                // uses the same settings as the Validator attribute above and receives the
                // property name.
                value = new _NumberOrNullValidator(true, 0, default(double?), false, false, false, false).validate(
                    value, $$"""{{nameof(width)}}""", this);
                double? oldValue = __width;
                double? newValue = value;
                // For nullable doubles, null equals null and differs from any number, so assigning
                // null twice leaves the field alone, while going from null to 5 stores 5.
                if (!(oldValue == newValue))
                {
                    __width = value;
                }
            }
        }
        private double? __height;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), true, 0)]
        public double? height
        {
            get
            {
                return __height;
            }
            set
            {
                value = new _NumberOrNullValidator(true, 0, default(double?), false, false, false, false).validate(
                    value, $$"""{{nameof(height)}}""", this);
                double? oldValue = __height;
                double? newValue = value;
                if (!(oldValue == newValue))
                {
                    __height = value;
                }
            }
        }
        private bool __showNullRankflowLabel;
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool showNullRankflowLabel
        {
            get
            {
                return __showNullRankflowLabel;
            }
            set
            {
                if (__showNullRankflowLabel != value)
                {
                    __showNullRankflowLabel = value;
                }
            }
        }
        /// <summary>
        /// The base gets null instead of option, so parsing runs only here, after the fields below
        /// hold their defaults. Keys missing from the JSON keep those defaults.
        /// </summary>
        public _RankflowPlotConfigTextOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            __width = null;
            __height = null;
            __showNullRankflowLabel = false;
            if (!option.HasValue)
            {
                return;
            }
            _OptionParser.parse<_RankflowPlotConfigTextOption>(this, option, strictMode);
        }
        public new IRankflowPlotConfigTextOption clone()
        {
            _RankflowPlotConfigTextOption dst = default;
            JsonElement? json = default;
            // A null JSON element makes the constructor skip parsing, so dst starts at defaults
            // until the copies below fill it.
            dst = new _RankflowPlotConfigTextOption(json, _strictMode);
            _copyPlotConfigTextTo(dst);
            dst._setOption(option());
            // Writing the backing fields directly skips the setters, including their validators
            // and change checks.
            dst.__width = __width;
            dst.__height = __height;

            {
                dst.__showNullRankflowLabel = __showNullRankflowLabel;
            }
            return dst;
        }
    }
}
