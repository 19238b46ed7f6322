/*
 * Holds two lists of value options for a plot area's layout, rowHeights and columnWidths, which
 * carry the same converter and validator attributes. Each setter sends the list through a
 * validator and stores what it returns, replacing the field only on a reference change. The
 * constructor nulls both fields and passes a supplied JsonElement, with strictMode, to c.a. A null
 * option leaves both lists null.
 */
#nullable enable
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Options  {
public class _PlotAreaLayoutOption: _Option, IPlotAreaLayoutOption {
        private List<IValueOption>? _rowHeights;
        private List<IValueOption>? _columnWidths;

        /// <summary>
        /// These attributes are identical to those on rowHeights. Editing one set without the other
        /// makes the two properties behave differently.
        /// </summary>
        [Chart._JsonDeserializerConverter(typeof(_JsonArrayPixelStarValueOptionArrayConverter), false)]
        [Chart._JsonDeserializerConverter(typeof(_JsonStringPixelStarValueOptionArrayConverter), false)]
        [Chart._JsonDeserializerConverter(typeof(_JsonNumberPixelValueOptionArrayConverter), false)]
        [Chart._JsonDeserializerConverter(typeof(_JsonObjectValueOptionArrayConverter), false, false, false)]
        [Chart._JsonDeserializerConverter(typeof(Chart._JsonNullConverter), false)]
        [Chart.Validator(typeof(Chart._ValueOptionPixelStarValidator), false)]
        public List<IValueOption>? columnWidths {
            get {
                return this._columnWidths;
            }
            set {
                // The stored value is the validator's return value. Since the comparison below is
                // by reference, assigning a different list with the same items still replaces the
                // field.
                value = new Chart._ValueOptionPixelStarValidator(false).validate(value, "columnWidths", this);
                if (!object.ReferenceEquals(this._columnWidths, value)) {
                    this._columnWidths = value;
                }
            }
        }

        [Chart._JsonDeserializerConverter(typeof(_JsonArrayPixelStarValueOptionArrayConverter), false)]
        [Chart._JsonDeserializerConverter(typeof(_JsonStringPixelStarValueOptionArrayConverter), false)]
        [Chart._JsonDeserializerConverter(typeof(_JsonNumberPixelValueOptionArrayConverter), false)]
        [Chart._JsonDeserializerConverter(typeof(_JsonObjectValueOptionArrayConverter), false, false, false)]
        [Chart._JsonDeserializerConverter(typeof(Chart._JsonNullConverter), false)]
        [Chart.Validator(typeof(Chart._ValueOptionPixelStarValidator), false)]
        public List<IValueOption>? rowHeights {
            get {
                return this._rowHeights;
            }
            set {
                // This uses the same validator type and argument as columnWidths and differs only
                // in the name rowHeights that is passed with the value.
                value = new Chart._ValueOptionPixelStarValidator(false).validate(value, "rowHeights", this);
                if (!object.ReferenceEquals(this._rowHeights, value)) {
                    this._rowHeights = value;
                }
            }
        }

        /// <summary>
        /// The base constructor receives null in place of option, and option is applied through c.a
        /// only after both fields are set.
        /// </summary>
        public _PlotAreaLayoutOption(System.Text.Json.JsonElement? option = null, bool? strictMode = null) : base(null, strictMode) {
            this._columnWidths = null;
            this._rowHeights = null;
            if (option != null) {
                c.a(this, option, strictMode);
            }
        }
    }

}
