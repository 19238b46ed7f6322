/*
 * Holds tooltip settings for a plot: a scope string checked by a validator, a template string, a
 * style and a text style. The converter attributes on each property declare how JSON values map
 * onto it. The constructor builds the base with no option, then passes any JSON element it is
 * given, with strictMode, to JsonOption.to. clone copies the strings directly and runs the two
 * style objects through their clone helpers.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;


namespace GrapeCity.DataVisualization.Options
{
    public class _PlotConfigTooltipOption : _Option, IPlotConfigTooltipOption
	{
		private string _scope;
		private string _template;
		private IStyleOption _style;
		private ITextStyleOption _textStyle;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_TemplateScopeValidator), false)]
        public string scope
        {
            get
            {
                return this._scope;
            }
            set
            {
                // The validator's return value replaces the incoming one, so the stored value can
                // differ from what the caller passed. Validation runs on every assignment, even
                // when the value is unchanged.
                value = new _TemplateScopeValidator(false).validate(value, "", this);
                if (this._scope != value)
                {
                    this._scope = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string template
        {
            get
            {
                return this._template;
            }
            set
            {
                if (this._template != value)
                {
                    this._template = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption style
        {
            get
            {
                return this._style;
            }
            set
            {
                if (this._style != value)
                {
                    this._style = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption textStyle
        {
            get
            {
                return this._textStyle;
            }
            set
            {
                if (this._textStyle != value)
                {
                    this._textStyle = value;
                }
            }
        }

        public _PlotConfigTooltipOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
			this._scope = null;
			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}

		public IPlotConfigTooltipOption clone()
		{
			_PlotConfigTooltipOption clone = new _PlotConfigTooltipOption(null, _strictMode);
			// The field writes below bypass the setters, so the copied scope is not run through
			// the validator again.
			clone._setOption(this.option());
			clone._scope = this._scope;
			clone._template = this._template;
			// A null style or textStyle stays null in the copy; a non-null one goes through its
			// _cloneOf helper rather than being assigned by reference.
			clone._style = (this._style != null ? _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this._style) : null);
			clone._textStyle = (this._textStyle != null ? _TextStyleOptionCloneMarker._textStyleOptionCloneMarker._cloneOf(this._textStyle) : null);
			return clone;
		}
	}
}
