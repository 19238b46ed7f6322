/*
 * Base for data-label settings: a template scope, a template string, a number format, a policy for
 * overlapping labels, and two style objects. Only scope goes through a validator on assignment;
 * the other setters store any value that differs from the current one. The constructor applies
 * defaults before optional JSON deserialization, and derived classes call _copyDataLabelTo to fill
 * a copy in which the three nested option objects are cloned.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public abstract class _BaseDataLabelOption : _Option, IDataLabelOption
	{
		private string _scope;

		private string _template;

		private IFormatOption _format;

		private OverlappingLabels _overlappingLabels;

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
				// The validator's return value, not the raw string, is what gets stored; string !=
				// compares content, so an equal string leaves the field as it is.
				value = new _TemplateScopeValidator(false).validate(value, nameof(scope), this);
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

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonStringFormatOptionConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_FormatOption")]
		public IFormatOption format
		{
			get
			{
				return this._format;
			}
			set
			{
				if (this._format != value)
				{
					this._format = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(OverlappingLabels))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(OverlappingLabels))]
		public OverlappingLabels overlappingLabels
		{
			get
			{
				return this._overlappingLabels;
			}
			set
			{
				if (this._overlappingLabels != value)
				{
					this._overlappingLabels = value;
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

		/// <summary>
		/// The base constructor gets null; option is deserialized only after the defaults below are
		/// in place, so any value it sets wins.
		/// </summary>
		public _BaseDataLabelOption(JsonElement? option = null, bool? strictMode = null)
			: base(null, strictMode)
		{
			this._scope = null;
			this._template = null;
			this._format = null;
			// All is the overlap policy left in place when the JSON does not set one.
			this._overlappingLabels = OverlappingLabels.All;
			this._style = null;
			this._textStyle = null;
			if (option.HasValue)
			{
				_JsonDeserializer.deserialize(this, option, strictMode);
			}
		}

		/// <summary>
		/// Writes fields directly, bypassing the setters, so scope is not revalidated on the copy;
		/// strings and the enum are copied as they are, while format, style and textStyle are
		/// passed through their clone helpers rather than shared by reference, and a null stays
		/// null.
		/// </summary>
		protected void _copyDataLabelTo(_BaseDataLabelOption other)
		{
			other._scope = this._scope;
			other._template = this._template;
			other._format = ((this._format != null) ? _FormatOptionCloneMarker._formatOptionCloneMarker._cloneOf(this._format) : null);
			other._overlappingLabels = this._overlappingLabels;
			other._style = ((this._style != null) ? _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this._style) : null);
			other._textStyle = ((this._textStyle != null) ? _TextStyleOptionCloneMarker._textStyleOptionCloneMarker._cloneOf(this._textStyle) : null);
		}
	}
}
