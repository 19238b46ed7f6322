/*
 * Tooltip settings for a plot, read from JSON: scope, template, box style and text style, each
 * nullable. The constructor resets every field and only then applies the JSON through _setOption.
 * clone builds a copy the same way, then overwrites its fields directly and deep-copies the two
 * style objects, so the copy shares no style object with the source.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options {
    public class _PlotConfigTooltipOption : _Option, IPlotConfigTooltipOption {

        /// <summary>
        /// The base gets null rather than the option, and the option is applied last, so the null
        /// resets below cannot wipe out parsed values.
        /// </summary>
        public _PlotConfigTooltipOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode) {
            this._scope = null;
            this.template = null;
            this.style = null;
            this.textStyle = null;

            if (option != null) {
                this._setOption(option);
            }
        }

        #region JSON APIs

        private string _scope;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_TemplateScopeValidator), false)]
        public string scope {
            get {
                return this._scope;
            }
            set {
                // The stored value is whatever _TemplateScopeValidator returns under the current
                // strict mode, not necessarily the raw input. Validation runs even when the value
                // equals the current one.
                value = new _TemplateScopeValidator(this._strictMode).validate(value, "scope", this);
                if (this._scope != value) {
                    this._scope = value;
                }
            }
        }

        private string _template;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string template {
            get {
                return this._template;
            }
            set {
                if (this._template != value) {
                    this._template = value;
                }
            }
        }

        private IStyleOption _style;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption style {
            get {
                return this._style;
            }
            set {
                if (this._style != value) {
                    this._style = value;
                }
            }
        }

        private ITextStyleOption _textStyle;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption textStyle {
            get {
                return this._textStyle;
            }
            set {
                if (this._textStyle != value) {
                    this._textStyle = value;
                }
            }
        }

        #endregion

        public IPlotConfigTooltipOption clone() {
            var tooltipOption = new _PlotConfigTooltipOption(null, this._strictMode);
            // The writes below go to backing fields after _setOption, so they override anything it
            // set and skip the scope validator, which the source value already passed.
            tooltipOption._setOption(this.option());

            tooltipOption._scope = this._scope;
            tooltipOption._template = this._template;
            // Style objects are cloned, not shared, so editing the copy's style leaves this
            // instance unchanged; a null style stays null.
            tooltipOption._style = this._style == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this._style);
            tooltipOption._textStyle = this._textStyle == null ? null : _TextStyleOptionCloneMarker._textStyleOptionCloneMarker._cloneOf(this._textStyle);

            return tooltipOption;
        }
    }
}
