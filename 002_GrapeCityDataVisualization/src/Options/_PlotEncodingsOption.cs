/*
 * Groups the encoding channels of a plot. It holds lists of value, detail and content encodings
 * (text, tooltip and extend) and single category, color, size, shape, background color, lightness,
 * layout and filter encodings. Each property is backed by a private field, and its converter
 * attributes declare the JSON forms it accepts; the list properties carry both an array-based and
 * an object-based array converter. The constructor builds the base with no option and, when a JSON
 * element is supplied, passes it with strictMode to JsonOption.to. Most setters only store the new
 * reference; lightness and extend have their own rules for null.
 */
using System.Text.Json;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;


namespace GrapeCity.DataVisualization.Options
{
    public class _PlotEncodingsOption : _Option, IPlotEncodingsOption
	{
		/// <summary>
		/// None of these fields gets a default in the constructor, so a channel that was never
		/// assigned reads as null.
		/// </summary>
		private List<IValueEncodingOption> _values;
		private ICategoryEncodingOption _category;
		private List<IDetailEncodingOption> _details;
		private IColorEncodingOption _color;
		private ISizeEncodingOption _size;
		private IShapeEncodingOption _shape;
		private IBackgroundColorEncodingOption _backgroundColor;
		private ILightnessEncodingOption _lightness;
		private List<IContentEncodingOption> _text;
		private List<IContentEncodingOption> _tooltip;
		private List<IContentEncodingOption> _extend;
		private ILayoutEncodingOption _layout;
		private IFilterEncodingOption _filter;

        [_JsonDeserializerConverter(typeof(_JsonArrayValueEncodingOptionArrayConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueEncodingOptionArrayConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public List<IValueEncodingOption> values
        {
            get
            {
                return this._values;
            }
            set
            {
                // This check compares references, so assigning an equal but distinct list still
                // replaces the stored one; the same holds for the other object-typed setters.
                if (this._values != value)
                {
                    this._values = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_CategoryEncodingOption")]
        public ICategoryEncodingOption category
        {
            get
            {
                return this._category;
            }
            set
            {
                if (this._category != value)
                {
                    this._category = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_DetailEncodingOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_DetailEncodingOption")]
        public List<IDetailEncodingOption> details
        {
            get
            {
                return this._details;
            }
            set
            {
                if (this._details != value)
                {
                    this._details = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_ColorEncodingOption")]
        public IColorEncodingOption color
        {
            get
            {
                return this._color;
            }
            set
            {
                if (this._color != value)
                {
                    this._color = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_SizeEncodingOption")]
        public ISizeEncodingOption size
        {
            get
            {
                return this._size;
            }
            set
            {
                if (this._size != value)
                {
                    this._size = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_ShapeEncodingOption")]
        public IShapeEncodingOption shape
        {
            get
            {
                return this._shape;
            }
            set
            {
                if (this._shape != value)
                {
                    this._shape = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_BackgroundColorEncodingOption")]
        public IBackgroundColorEncodingOption backgroundColor
        {
            get
            {
                return this._backgroundColor;
            }
            set
            {
                if (this._backgroundColor != value)
                {
                    this._backgroundColor = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_LightnessEncodingOption")]
        public ILightnessEncodingOption lightness
        {
            get
            {
                return this._lightness;
            }
            set
            {
                if (this._lightness != value)
                {
                    // Only a null that differs from the stored value reaches this point. If
                    // _lightness is already null, setting null is skipped by the check above and
                    // the field stays null. If it holds an option, setting null swaps in a fresh
                    // _LightnessEncodingOption(null, null) instead of clearing it.
                    if (value == null)
                    {
                        value = new _LightnessEncodingOption(null, null);
                    }
                    this._lightness = value;
                }
            }
        }

        /// <summary>
        /// text, tooltip and extend share the content encoding type; only extend's setter does more
        /// than store the value.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_ContentEncodingOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_ContentEncodingOption")]
        public List<IContentEncodingOption> text
        {
            get
            {
                return this._text;
            }
            set
            {
                if (this._text != value)
                {
                    this._text = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_ContentEncodingOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_ContentEncodingOption")]
        public List<IContentEncodingOption> tooltip
        {
            get
            {
                return this._tooltip;
            }
            set
            {
                if (this._tooltip != value)
                {
                    this._tooltip = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_ContentEncodingOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_ContentEncodingOption")]
        public List<IContentEncodingOption> extend
        {
            get
            {
                return this._extend;
            }
            set
            {
                // Every assignment, even of null, first makes sure _extend is a list. After the
                // first set the getter therefore never returns null, but before any set it still
                // returns null.
                if (this._extend == null)
                {
                    this._extend = new List<IContentEncodingOption>();
                }
                if (this._extend != value)
                {
                    // A null value is ignored, so the field keeps its current list or the empty
                    // one just created. For example, setting null on a fresh instance leaves
                    // extend as an empty list, and setting null later does not clear a list
                    // already stored.
                    if (value != null)
                    {
                        this._extend = value;
                    }
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_LayoutEncodingOption")]
        public ILayoutEncodingOption layout
        {
            get
            {
                return this._layout;
            }
            set
            {
                if (this._layout != value)
                {
                    this._layout = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectFilterEncodingOptionConverter), true)]
        public IFilterEncodingOption filter
        {
            get
            {
                return this._filter;
            }
            set
            {
                if (this._filter != value)
                {
                    this._filter = value;
                }
            }
        }

        public _PlotEncodingsOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
			// Only _values is reset explicitly here; the other fields keep their default null
			// until JsonOption.to or a setter assigns them.
			this._values = null;
			if (option != null)
			{
				// The JSON is applied after the base constructor, which was given null rather than
				// this element.
				JsonOption.to(this, option, strictMode);
			}
		}
	}
}
