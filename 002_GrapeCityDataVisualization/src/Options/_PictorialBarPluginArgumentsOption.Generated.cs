/*
 * Holds the five symbol settings of a pictorial bar plugin's arguments, each as a property backed
 * by a private field. The constructor sets every field to its default and, only when a JsonElement
 * is supplied, passes it with strictMode to c.a. All fields default to null except symbolRepeat,
 * which defaults to false. Only the symbolSize setter runs a validator; the other setters store
 * the assigned value as given.
 */
#nullable enable
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Options  {
public class _PictorialBarPluginArgumentsOption: _Option, IPictorialBarPluginArgumentsOption {
        private string? _symbolShape;
        private List<IValueOption>? _symbolSize;
        private bool _symbolRepeat;
        private double? _symbolMargin;
        private double? _symbolRotate;

        [Chart._JsonDeserializerConverter(typeof(Chart._JsonNullConverter), true)]
        [Chart._JsonDeserializerConverter(typeof(Chart._JsonStringConverter), true)]
        public string? symbolShape {
            get {
                return this._symbolShape;
            }
            set {
                // The string != comparison is by value, so assigning an equal string keeps the
                // stored reference.
                if (this._symbolShape != value) {
                    this._symbolShape = value;
                }
            }
        }

        [Chart._JsonDeserializerConverter(typeof(_JsonArrayPixelPercentageValueOptionArrayConverter), false)]
        [Chart._JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionArrayConverter), false)]
        [Chart._JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionArrayConverter), false)]
        [Chart._JsonDeserializerConverter(typeof(_JsonObjectValueOptionArrayConverter), false, false)]
        [Chart._JsonDeserializerConverter(typeof(Chart._JsonNullConverter), false)]
        [Chart.Validator(typeof(Chart._ValueOptionWithPixelPercentageArrayValidator), false, 0, null, 2)]
        public List<IValueOption>? symbolSize {
            get {
                return this._symbolSize;
            }
            set {
                // The field receives whatever validate returns, not necessarily the list that was
                // assigned. The arguments false, 0, null, 2 match those in the Validator attribute
                // above, so changing one without the other makes them disagree.
                value = new Chart._ValueOptionWithPixelPercentageArrayValidator(false, 0, null, 2).validate(value, "symbolSize", this);
                // The check is by reference, so a new list holding the same items still replaces
                // the old one.
                if (!object.ReferenceEquals(this._symbolSize, value)) {
                    this._symbolSize = value;
                }
            }
        }

        [Chart._JsonDeserializerConverter(typeof(Chart._JsonBooleanConverter), true)]
        public bool symbolRepeat {
            get {
                return this._symbolRepeat;
            }
            set {
                if (this._symbolRepeat != value) {
                    this._symbolRepeat = value;
                }
            }
        }

        [Chart._JsonDeserializerConverter(typeof(Chart._JsonNullConverter), true)]
        [Chart._JsonDeserializerConverter(typeof(Chart._JsonNumberConverter), true)]
        public double? symbolMargin {
            get {
                return this._symbolMargin;
            }
            set {
                // On double? a null and a number compare as different, so assigning null clears a
                // margin that was set.
                if (this._symbolMargin != value) {
                    this._symbolMargin = value;
                }
            }
        }

        [Chart._JsonDeserializerConverter(typeof(Chart._JsonNullConverter), true)]
        [Chart._JsonDeserializerConverter(typeof(Chart._JsonNumberConverter), true)]
        public double? symbolRotate {
            get {
                return this._symbolRotate;
            }
            set {
                if (this._symbolRotate != value) {
                    this._symbolRotate = value;
                }
            }
        }

        /// <summary>
        /// The base constructor gets null rather than option, and option is handed to c.a only
        /// after every field holds its default.
        /// </summary>
        public _PictorialBarPluginArgumentsOption(System.Text.Json.JsonElement? option = null, bool? strictMode = null) : base(null, strictMode) {
            this._symbolShape = null;
            this._symbolSize = null;
            this._symbolRepeat = false;
            this._symbolMargin = null;
            this._symbolRotate = null;
            // With no option, the defaults assigned above remain the object's state.
            if (option != null) {
                c.a(this, option, strictMode);
            }
        }
    }

}
