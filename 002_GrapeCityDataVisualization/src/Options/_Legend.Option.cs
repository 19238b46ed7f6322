/*
 * Holds a chart legend's settings in nullable fields. Each field is exposed through a property
 * whose attributes register the JSON deserializer converters, and sometimes a validator, for that
 * key. The constructor first resets every field to null, except sortOrder, which starts as
 * ascending. Only then does it hand the optional JsonElement to
 * __DeserializeOptionUtil.deserialize, so values read from JSON land on top of those defaults.
 * Most setters store the value outright. Width, height, maxWidth, maxHeight, itemSpace, ranges,
 * left and top first pass it through a validator and keep what it returns. Template ignores null,
 * and merge rebuilds its list without duplicate plotName and type pairs.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Options
{
	/// <summary>
	/// ILegendOption and ILegendsOption are both served by this one set of fields, so code reaching
	/// the object through either interface reads and writes the same values. The base _Option is
	/// built with only the strict-mode flag.
	/// </summary>
	public class _LegendOption : _Option, ILegendOption, IOption, ILegendsOption
	{
		/// <summary>
		/// Every backing field but _sortOrder starts as null in the constructor, so null is the
		/// unset state for all of them.
		/// </summary>
		private LegendType? _type;
		private Orientation? _orientation;
		private LegendPosition? _position;
		private string _title;
		private Position? _titlePosition;
		private ILegendStyleOption _style;
		private ITextStyleOption _textStyle;
		private ITextStyleOption _titleStyle;
		private ITextStyleOption _hoverStyle;
		private List<ILegendRangeOption> _ranges;
		private ILegendGradientOption _gradient;
		private IPaddingOption _padding;
		private IPaddingOption _itemPadding;
		private IValueOption _width;
		private IValueOption _height;
		private IValueOption _maxWidth;
		private IValueOption _maxHeight;
		private List<ILegendItemOption> _items;
		/// <summary>
		/// _sortOrder is the only non-nullable field here, so unlike the others it always holds a
		/// value, starting at ascending.
		/// </summary>
		private SortOrder _sortOrder;
		private string _template;
		private HAlign? _hAlign;
		private VAlign? _vAlign;
		private Position? _labelPosition;
		private List<IMergeLegendTypeOption> _merge;
		private HAlign? _groupHAlign;
		private VAlign? _groupVAlign;
		private double? _left;
		private double? _top;
		private Orientation? _groupOrientation;
		private IPaddingOption _groupPadding;
		private IMarginOption _margin;
		private IValueOption _itemSpace;
		private List<IConfigPluginOption> _plugins;

		/// <summary>
		/// Three converters are stacked for this key: a null converter and a string and a number
		/// enum converter bound to LegendType. The other enum properties below repeat this trio
		/// with their own enum type.
		/// </summary>
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), new object[] { true, typeof(LegendType) })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(LegendType) })]
		public LegendType? type
		{
			get { return this._type; }
			// The inequality guard skips an assignment of an equal value. For nullable enums and
			// doubles that is a value comparison, so the stored result is the same as a plain
			// assignment.
			set { if (this._type != value) { this._type = value; } }
		}
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), new object[] { true, typeof(Orientation) })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(Orientation) })]
		public Orientation? orientation
		{
			get { return this._orientation; }
			set { if (this._orientation != value) { this._orientation = value; } }
		}
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), new object[] { true, typeof(LegendPosition) })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(LegendPosition) })]
		public LegendPosition? position
		{
			get { return this._position; }
			set { if (this._position != value) { this._position = value; } }
		}
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringConverter), new object[] { true })]
		public string title
		{
			get { return this._title; }
			// String inequality compares contents, so assigning an equal but distinct string keeps
			// the existing instance.
			set { if (this._title != value) { this._title = value; } }
		}
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), new object[] { true, typeof(Position) })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(Position) })]
		public Position? titlePosition
		{
			get { return this._titlePosition; }
			set { if (this._titlePosition != value) { this._titlePosition = value; } }
		}
		/// <summary>
		/// The style converters take true as their first argument, while textStyle, titleStyle and
		/// hoverStyle below pass false to the same converter kinds.
		/// </summary>
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), new object[] { true, "_LegendStyleOption" })]
		public ILegendStyleOption style
		{
			get { return this._style; }
			// For interface-typed properties the guard compares references, so a new object with
			// identical contents still replaces the stored one.
			set { if (this._style != value) { this._style = value; } }
		}
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), new object[] { false, "_TextStyleOption" })]
		public ITextStyleOption textStyle
		{
			get { return this._textStyle; }
			set { if (this._textStyle != value) { this._textStyle = value; } }
		}
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), new object[] { false, "_TextStyleOption" })]
		public ITextStyleOption titleStyle
		{
			get { return this._titleStyle; }
			set { if (this._titleStyle != value) { this._titleStyle = value; } }
		}
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), new object[] { false, "_TextStyleOption" })]
		public ITextStyleOption hoverStyle
		{
			get { return this._hoverStyle; }
			set { if (this._hoverStyle != value) { this._hoverStyle = value; } }
		}
		/// <summary>
		/// Ranges is one of the list properties that is validated in its setter as well as declared
		/// with a ValidatorAttribute. Both use the same false argument.
		/// </summary>
		[_JsonDeserializerConverterAttribute(typeof(_JsonArrayLegendRangeOptionArrayConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionArrayConverter), new object[] { false, "_LegendRangeOption", false, true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { false })]
		[ValidatorAttribute(typeof(_LegendRangeOptionsValidator), new object[] { false })]
		public List<ILegendRangeOption> ranges
		{
			get { return _ranges; }
			set
			{
				// The validator runs before the comparison, and the value it returns, not
				// necessarily the list that was passed in, is what gets compared and stored.
				value = new _LegendRangeOptionsValidator(false).validate(value, "ranges", this);
				if (_ranges != value) { _ranges = value; }
			}
		}
		/// <summary>
		/// Gradient registers a boolean converter in addition to the null and object converters, so
		/// more than one JSON shape is routed to this property.
		/// </summary>
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonBooleanLegendGradientOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), new object[] { false, "_LegendGradientOption" })]
		public ILegendGradientOption gradient
		{
			get { return _gradient; }
			set { if (_gradient != value) { _gradient = value; } }
		}
		/// <summary>
		/// Padding, itemPadding and groupPadding register the same four converters with the same
		/// arguments. Keep the three lists in step when changing one of them.
		/// </summary>
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringPaddingOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberPaddingOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), new object[] { false, "_PaddingOption", true })]
		public IPaddingOption padding
		{
			get { return _padding; }
			set { if (_padding != value) { _padding = value; } }
		}
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringPaddingOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberPaddingOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), new object[] { false, "_PaddingOption", true })]
		public IPaddingOption itemPadding
		{
			get { return _itemPadding; }
			set { if (_itemPadding != value) { _itemPadding = value; } }
		}
		/// <summary>
		/// The ValidatorAttribute arguments repeat the first three constructor arguments used in
		/// the setter below. Changing one without the other would make the declared and the
		/// enforced rule differ.
		/// </summary>
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringPixelPercentageValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberPixelPercentageValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectValueOptionConverter), new object[] { false })]
		[ValidatorAttribute(typeof(_ValueOptionWithPixelPercentageValidator), new object[] { false, 0, 1 })]
		public IValueOption width
		{
			get { return this._width; }
			set 
			{
				// The same validator call guards height, maxWidth and maxHeight, differing only in
				// the name passed. The returned value replaces the argument before it is compared
				// and stored.
				value = new _ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, nameof(width), this);
				if (this._width != value) { this._width = value; }
			}
		}
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringPixelPercentageValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberPixelPercentageValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectValueOptionConverter), new object[] { false })]
		[ValidatorAttribute(typeof(_ValueOptionWithPixelPercentageValidator), new object[] { false, 0, 1 })]
		public IValueOption height
		{
			get { return this._height; }
			set
			{
				value = new _ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, nameof(height), this);
				if (this._height != value) { this._height = value; }
			}
		}
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringPixelPercentageValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberPixelPercentageValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectValueOptionConverter), new object[] { false })]
		[ValidatorAttribute(typeof(_ValueOptionWithPixelPercentageValidator), new object[] { false, 0, 1 })]
		public IValueOption maxWidth
		{
			get { return this._maxWidth; }
			set
			{
				value = new _ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, nameof(maxWidth), this);
				if (this._maxWidth != value) { this._maxWidth = value; }
			}
		}
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringPixelPercentageValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberPixelPercentageValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectValueOptionConverter), new object[] { false })]
		[ValidatorAttribute(typeof(_ValueOptionWithPixelPercentageValidator), new object[] { false, 0, 1 })]
		public IValueOption maxHeight
		{
			get { return this._maxHeight; }
			set
			{
				value = new _ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, nameof(maxHeight), this);
				if (this._maxHeight != value) { this._maxHeight = value; }
			}
		}
		/// <summary>
		/// ItemSpace uses pixel-only converters and _ValueOptionWithPixelValidator, unlike the four
		/// size properties above, which use the pixel-percentage variants.
		/// </summary>
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberPixelValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringPixelValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectValueOptionConverter), new object[] { false })]
		[ValidatorAttribute(typeof(_ValueOptionWithPixelValidator), new object[] { false })]
		public IValueOption itemSpace
		{
			get { return _itemSpace; }
			set
			{
				// As with width, the value stored is whatever the validator returns for the
				// incoming value.
				value = new _ValueOptionWithPixelValidator(false).validate(value, nameof(itemSpace), this);
				if (_itemSpace != value) { _itemSpace = value; }
			}
		}
		/// <summary>
		/// Plugins and items register an array converter, a null converter and an object array
		/// converter, each given the element type name, and both pass true as the first converter
		/// argument.
		/// </summary>
		[_JsonDeserializerConverterAttribute(typeof(_JsonArrayOptionArrayConverter), new object[] { true, "_ConfigPluginOption" })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionArrayConverter), new object[] { true, "_ConfigPluginOption" })]
		public List<IConfigPluginOption> plugins
		{
			get { return _plugins; }
			set { if (_plugins != value) { _plugins = value; } }
		}
		[_JsonDeserializerConverterAttribute(typeof(_JsonArrayOptionArrayConverter), new object[] { true, "_LegendItemOption" })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionArrayConverter), new object[] { true, "_LegendItemOption" })]
		public List<ILegendItemOption> items
		{
			get { return this._items; }
			set
			{
				// The list reference is stored as given with no copy or validation, so later
				// changes the caller makes to that list show through this property.
				if (this._items != value) { this._items = value; }
			}
		}

		/// <summary>
		/// SortOrder has no null converter, matching its non-nullable type.
		/// </summary>
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), new object[] { true, typeof(SortOrder) })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(SortOrder) })]
		public SortOrder sortOrder
		{
			get { return _sortOrder; }
			set { if (_sortOrder != value) { _sortOrder = value; } }
		}

		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringConverter), new object[] { true })]
		public string template
		{
			get { return this._template; }
			// A null assignment is ignored and the previous template stays, so the setter cannot
			// clear it. The constructor writes _template directly, which is how it starts as null.
			set { if (value != null) { this._template = value; } }
		}
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), new object[] { true, typeof(HAlign) })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(HAlign) })]
		public HAlign? hAlign
		{
			get { return _hAlign; }
			set { if (_hAlign != value) { _hAlign = value; } }
		}
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), new object[] { true, typeof(VAlign) })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(VAlign) })]
		public VAlign? vAlign
		{
			get { return _vAlign; }
			set { if (_vAlign != value) { _vAlign = value; } }
		}
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), new object[] { true, typeof(Position) })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(Position) })]
		public Position? labelPosition
		{
			get { return _labelPosition; }
			set { if (_labelPosition != value) { _labelPosition = value; } }
		}

		/// <summary>
		/// Left and top are the only plain numeric options. The attribute lists the same first
		/// three arguments that the setter passes to _NumberOrNullValidator.
		/// </summary>
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberConverter), new object[] { true })]
		[ValidatorAttribute(typeof(_NumberOrNullValidator),
			new object[] { true, 0, 1 })]
		public double? left
		{
			get { return _left; }
			set
			{
				// The validated result, which may differ from the argument, is what is compared
				// and stored.
				value = new _NumberOrNullValidator(true, 0, 1, false, false, false, false).validate(value, "left", this);
				if (_left != value) { _left = value; }
			}
		}

		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberConverter), new object[] { true })]
		[ValidatorAttribute(typeof(_NumberOrNullValidator),
			new object[] { true, 0, 1 })]
		public double? top
		{
			get { return _top; }
			set
			{
				// The same validation as left, with only the property name changed.
				value = new _NumberOrNullValidator(true, 0, 1, false, false, false, false).validate(value, "top", this);
				if (_top != value) { _top = value; }
			}
		}

		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), new object[] { true, typeof(HAlign) })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(HAlign) })]
		public HAlign? groupHAlign
		{
			get { return _groupHAlign; }
			set
			{
				// The group alignment, orientation, margin and groupPadding setters perform no
				// validation, only the inequality-guarded store.
				if (_groupHAlign != value) { _groupHAlign = value; }
			}
		}

		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), new object[] { true, typeof(VAlign) })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(VAlign) })]
		public VAlign? groupVAlign
		{
			get { return _groupVAlign; }
			set
			{
				if (_groupVAlign != value) { _groupVAlign = value; }
			}
		}

		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), new object[] { true, typeof(Orientation) })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(Orientation) })]
		public Orientation? groupOrientation
		{
			get { return _groupOrientation; }
			set { if (_groupOrientation != value) { _groupOrientation = value; } }
		}

		/// <summary>
		/// Merge registers four converters, including array, string and object array variants. Its
		/// setter also normalizes whatever list arrives.
		/// </summary>
		[_JsonDeserializerConverterAttribute(typeof(_JsonArrayMergeLegendTypeOptionArrayConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringMergeLegendTypeOptionArrayConverter), new object[] { true })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionArrayConverter), new object[] { true, "_MergeLegendTypeOption", true })]
		public List<IMergeLegendTypeOption> merge
		{
			get { return _merge; }
			set {
				// Assigning the instance already held does nothing. A list that was changed in
				// place after being stored is therefore not checked for duplicates again.
				if (_merge != value) { 					
					// Null clears merge outright and skips the rebuild.
					if (value == null)
					{
						_merge = null;
						return;
					}

					// A new list is built instead of editing value in place, so the caller's list
					// keeps its duplicates and _merge never shares that instance with it.
					List<IMergeLegendTypeOption> r = new List<IMergeLegendTypeOption>();
					foreach (var item in value)
					{
						// The predicate flags an already-kept entry with equal plotName and equal
						// type; when none is flagged the item is pushed, so the first occurrence
						// wins and the input order is kept. For example, {p, A}, {p, A}, {p, B}
						// becomes {p, A}, {p, B}.
						if (!r.some((existing) =>
						{
							// A null on either side never counts as a match, so every null item in
							// the input is kept, even several of them.
							if (existing != null && item != null)
							{
								if (existing.plotName == item.plotName &&
									existing.type == item.type)
								{
									return true;
								}
							}

							return false;
						}))
                        {
							r.push(item);
						}
							
					}

					// Assigned only after the whole input has been scanned, so the property never
					// exposes a partly built list.
					_merge = r;
				}
			}
		}

		/// <summary>
		/// Margin is the only property using the margin converters. Its null converter takes false
		/// like the other object-valued options.
		/// </summary>
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringMarginOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberMarginOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), new object[] { false, "_MarginOption", true })]
		public IMarginOption margin
		{
			get { return _margin;}
			set
			{
				if (_margin != value) { _margin = value; }
			}
		}

		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringPaddingOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberPaddingOptionConverter), new object[] { false })]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), new object[] { false, "_PaddingOption", true })]
		public IPaddingOption groupPadding
		{
			get { return _groupPadding; }
			set
			{
				if (_groupPadding != value) { _groupPadding = value; }
			}
		}

		/// <summary>
		/// When option is omitted or null, no deserialization happens and every property keeps the
		/// reset value assigned below.
		/// </summary>
		public _LegendOption(JsonElement? option = null, bool? strictMode = null)
			: base(null, strictMode)
		{
			// The base constructor gets null rather than option, and deserialization runs only
			// after this block, so none of these resets can overwrite a value read from JSON.
			this._type = null;
			this._orientation = null;
			this._position = null;
			this._title = null;
			this._titlePosition = null;
			this._template = null;
			this._hAlign = null;
			this._vAlign = null;
			this._labelPosition = null;
			this._style = null;
			this._textStyle = null;
			this._titleStyle = null;
			this._hoverStyle = null;
			this._groupHAlign = null;
			this._groupOrientation = null;
			this._ranges = null;
			this._gradient = null;
			this._padding = null;
			this._itemPadding = null;
			this._groupPadding = null;
			this._groupVAlign = null;
			this._left = null;
			this._top = null;
			this._items = null;
			// SortOrder is the single field given a non-null default, so an option object built
			// without JSON still reports ascending.
			this._sortOrder = SortOrder.ascending;
			this._width = null;
			this._height = null;
			this._maxWidth = null;
			this._itemSpace = null;
			this._merge = null;
			this._margin = null;
			this._maxHeight = null;
			this._plugins = null;
			// Only a supplied JsonElement triggers deserialization. StrictMode is forwarded to it
			// as well as to the base constructor.
			if (option.HasValue)
			{
				__DeserializeOptionUtil.deserialize(this, option, strictMode);
			}
		}
	}
}
