/*
 * Holds a piecewise color setting made of a list of color range options and a single color option.
 * Both setters pass the incoming value through a validator and store its result, replacing the
 * field only when the returned reference differs. The constructor clears both fields, then passes
 * a supplied JsonElement with strictMode to c.a.
 */
#nullable enable
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Options  {
public class _PiecewisePlotColorOption: _Option, IPiecewisePlotColorOption {
        private List<IColorRangeOption>? _ranges;
        private IColorOption? _outOfRangeColor;

        [Chart._JsonDeserializerConverter(typeof(_JsonArrayColorRangeOptionArrayConverter), false)]
        [Chart._JsonDeserializerConverter(typeof(Chart._JsonObjectOptionArrayConverter), false, nameof(_ColorRangeOption), true)]
        [Chart._JsonDeserializerConverter(typeof(Chart._JsonNullConverter), false)]
        [Chart.Validator(typeof(Chart._ColorRangeOptionArrayValidator), false)]
        public List<IColorRangeOption>? ranges {
            get {
                return this._ranges;
            }
            set {
                // The list that validate returns is what gets stored. Because the check below is
                // by reference, a different list with equal items still replaces the field.
                value = new Chart._ColorRangeOptionArrayValidator(false).validate(value, "ranges", this);
                if (!object.ReferenceEquals(this._ranges, value)) {
                    this._ranges = value;
                }
            }
        }

        [Chart._JsonDeserializerConverter(typeof(Chart._JsonNullConverter), false)]
        [Chart._JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), false)]
        [Chart._JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), false)]
        [Chart.Validator(typeof(Chart._PiecewiseColorValidator), false)]
        public IColorOption? outOfRangeColor {
            get {
                return this._outOfRangeColor;
            }
            set {
                // This property uses a different validator type than ranges, and its false
                // argument matches the Validator attribute above.
                value = new Chart._PiecewiseColorValidator(false).validate(value, "outOfRangeColor", this);
                if (!object.ReferenceEquals(this._outOfRangeColor, value)) {
                    this._outOfRangeColor = value;
                }
            }
        }

        /// <summary>
        /// Both fields stay null when option is null; otherwise they are null until c.a runs.
        /// </summary>
        public _PiecewisePlotColorOption(System.Text.Json.JsonElement? option = null, bool? strictMode = null) : base(null, strictMode) {
            this._ranges = null;
            this._outOfRangeColor = null;
            if (option != null) {
                c.a(this, option, strictMode);
            }
        }
    }

}
