/*
 * Holds a chart's plot settings as public properties. Each property is backed by a private field
 * whose initializer supplies the default. Attributes on each property list the JSON deserializer
 * converters it accepts, one per token form (string, number, null, boolean, object or array), and
 * some also name a validator type. The setters of validated properties build that validator and
 * store whatever it returns, so values assigned in code are checked too. The constructor
 * optionally fills the instance from a JsonElement through OptionLoader. queryInterface answers a
 * single interface name with the instance itself.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using System.Text.Json;
using System.Diagnostics.CodeAnalysis;
using _col = GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	#pragma warning disable 1591

	/// <summary>
	/// Implements IPlotConfigOption and IQueryInterface on top of _Option. Nearly every
	/// reference-typed setting starts as null and every nullable value type starts unset, so code
	/// reading these properties must treat null as "not specified" rather than as an error.
	/// </summary>
	public class _PlotConfigOption : _Option, IPlotConfigOption, _col.IQueryInterface
	{
		/// <summary>
		/// Two converters are listed so the enum can arrive either as its name in a JSON string or
		/// as its numeric value. The same pair recurs on every enum property below.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AxisMode))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AxisMode))]
		public AxisMode axisMode {
			get {
				return this._axisMode;
			}
			set {
				// The inequality check only guards the assignment, and nothing else runs on
				// change. An equal value therefore leaves the field exactly as a plain assignment
				// would. This holds for every setter in the class.
				if (this._axisMode != value)
				{
					this._axisMode = value;
				}
			}
		}
		/// <summary>
		/// With AxisMode.none as the initial value, an instance built with no JSON reports none
		/// until something sets the property.
		/// </summary>
		private AxisMode _axisMode = AxisMode.none;

		/// <summary>
		/// Being nullable, symbols has three states: true, false, or null when a JSON null was
		/// given or nothing was set. Null stays distinct from false.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
		public bool? symbols {
			get {
				return this._symbols;
			}
			set {
				if (this._symbols != value)
				{
					this._symbols = value;
				}
			}
		}
		private bool? _symbols = null;

		/// <summary>
		/// Unlike symbols, swapAxes is a plain bool with only a boolean converter, so there is no
		/// null state and it defaults to false.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
		public bool swapAxes {
			get {
				return this._swapAxes;
			}
			set {
				if (this._swapAxes != value)
				{
					this._swapAxes = value;
				}
			}
		}
		private bool _swapAxes = false;

		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(ClippingMode))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(ClippingMode))]
		public ClippingMode clippingMode {
			get {
				return this._clippingMode;
			}
			set {
				if (this._clippingMode != value)
				{
					this._clippingMode = value;
				}
			}
		}
		private ClippingMode _clippingMode = ClippingMode.clipNone;

		/// <summary>
		/// showNulls and showNaNs share the ShowNulls enum but are stored separately, and both
		/// default to asGap. Setting one never changes the other.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(ShowNulls))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(ShowNulls))]
		public ShowNulls showNulls {
			get {
				return this._showNulls;
			}
			set {
				if (this._showNulls != value)
				{
					this._showNulls = value;
				}
			}
		}
		private ShowNulls _showNulls = ShowNulls.asGap;

		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(ShowNulls))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(ShowNulls))]
		public ShowNulls showNaNs {
			get {
				return this._showNaNs;
			}
			set {
				if (this._showNaNs != value)
				{
					this._showNaNs = value;
				}
			}
		}
		private ShowNulls _showNaNs = ShowNulls.asGap;

		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(LineAspect))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(LineAspect))]
		public LineAspect lineAspect {
			get {
				return this._lineAspect;
			}
			set {
				if (this._lineAspect != value)
				{
					this._lineAspect = value;
				}
			}
		}
		private LineAspect _lineAspect = LineAspect.polyline;

		/// <summary>
		/// Offset accepts an array, a string, a number taken as a percentage, an object, or null.
		/// Every one of these forms ends as a list of IValueOption, or null.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonArrayPlotConfigOffsetArrayConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonStringPlotConfigOffsetArrayConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberPercentageValueOptionArrayConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectValueOptionArrayConverter), false, false)]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_col.Validator(typeof(_PlotConfigOffsetValidator), false)]
		public List<IValueOption> offset {
			get {
				return this._offset;
			}
			set {
				// The validator's return value replaces the incoming one before the comparison, so
				// the stored list may differ from the one passed in. Because List and the option
				// interfaces compare by reference here, assigning a new list with equal contents
				// still replaces the field.
				value = new _PlotConfigOffsetValidator(false).validate(value, "offset", this);
				if (this._offset != value)
				{
					this._offset = value;
				}
			}
		}
		private List<IValueOption> _offset = null;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
		[_col.Validator(typeof(_InnerRadiusValidator), false)]
		public double? innerRadius {
			get {
				return this._innerRadius;
			}
			set {
				// innerRadius goes through its own validator before it is stored. Null, the
				// default, is accepted by the null converter and means no inner radius has been
				// specified.
				value = new _InnerRadiusValidator(false).validate(value, "innerRadius", this);
				if (this._innerRadius != value)
				{
					this._innerRadius = value;
				}
			}
		}
		private double? _innerRadius = null;

		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
		[_col.Validator(typeof(_NumberValidator), false, 0, 360, true)]
		public double sweep {
			get {
				return this._sweep;
			}
			set {
				// Any value, for example 400, is handed to the validator first, and only its
				// result reaches the field.
				value = new _NumberValidator(false, 0, 360, true, false).validate(value, "sweep", this);
				if (this._sweep != value)
				{
					this._sweep = value;
				}
			}
		}
		private double _sweep = 360;

		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
		public double startAngle {
			get {
				return this._startAngle;
			}
			set {
				if (this._startAngle != value)
				{
					this._startAngle = value;
				}
			}
		}
		private double _startAngle = 0;

		/// <summary>
		/// The string argument names the option class that the array and object converters build.
		/// This lets a JSON array or a single JSON object become the list of rules.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_RuleOption")]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_RuleOption")]
		public List<IRuleOption> rules {
			get {
				return this._rules;
			}
			set {
				if (this._rules != value)
				{
					this._rules = value;
				}
			}
		}
		private List<IRuleOption> _rules = null;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_DataPointStyleOption")]
		public IDataPointStyleOption style {
			get {
				return this._style;
			}
			set {
				if (this._style != value)
				{
					this._style = value;
				}
			}
		}
		private IDataPointStyleOption _style = null;

		[_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_TrackerOption")]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_TrackerOption")]
		[_col.Validator(typeof(_TrackerOptionsValidator), false)]
		public List<ITrackerOption> trackers {
			get {
				return this._trackers;
			}
			set {
				// The tracker list is validated as a whole before the reference comparison decides
				// whether to store it.
				value = new _TrackerOptionsValidator(false, false).validate(value, "trackers", this);
				if (this._trackers != value)
				{
					this._trackers = value;
				}
			}
		}
		private List<ITrackerOption> _trackers = null;

		/// <summary>
		/// Marked obsolete, so any reference to altStyle draws a warning at build time. Its object
		/// converter takes an extra true argument that the other style properties do not pass.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_DataPointStyleOption", true)]
		[System.Obsolete("The \"IPlotConfigOption.altStyle\" has been deprecated; please use \"IPlotConfigOption.style.altStyle\" instead.")]
		public IDataPointStyleOption altStyle {
			get {
				return this._altStyle;
			}
			set {
				if (this._altStyle != value)
				{
					this._altStyle = value;
				}
			}
		}
		private IDataPointStyleOption _altStyle = null;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
		public ITextStyleOption textStyle {
			get {
				return this._textStyle;
			}
			set {
				if (this._textStyle != value)
				{
					this._textStyle = value;
				}
			}
		}
		private ITextStyleOption _textStyle = null;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_DataPointStyleOption")]
		public IDataPointStyleOption hoverStyle {
			get {
				return this._hoverStyle;
			}
			set {
				if (this._hoverStyle != value)
				{
					this._hoverStyle = value;
				}
			}
		}
		private IDataPointStyleOption _hoverStyle = null;

		/// <summary>
		/// Unlike most validated properties, text passes true both in its Validator attribute and
		/// to the validator's constructor. The two flags are kept matching.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_PlotConfigTextOption")]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_PlotConfigTextOption")]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_col.Validator(typeof(_PlotConfigTextValidator), true)]
		public List<IPlotConfigTextOption> text {
			get {
				return this._text;
			}
			set {
				value = new _PlotConfigTextValidator(true).validate(value, "text", this);
				if (this._text != value)
				{
					this._text = value;
				}
			}
		}
		private List<IPlotConfigTextOption> _text = null;

		/// <summary>
		/// Like text, tooltip passes true to its array validator in both places, and that
		/// validator's result is what gets stored.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_PlotConfigTooltipOption")]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_PlotConfigTooltipOption")]
		[_col.Validator(typeof(_PlotConfigTooltipArrayValidator), true)]
		public List<IPlotConfigTooltipOption> tooltip {
			get {
				return this._tooltip;
			}
			set {
				value = new _PlotConfigTooltipArrayValidator(true).validate(value, "tooltip", this);
				if (this._tooltip != value)
				{
					this._tooltip = value;
				}
			}
		}
		private List<IPlotConfigTooltipOption> _tooltip = null;

		/// <summary>
		/// loadAnimation accepts a JSON boolean through its own boolean converter, separate from
		/// the ones used by updateAnimation and hoverAnimation. A plain true or false is therefore
		/// turned into an animation option in a way specific to each property.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonBooleanLoadingAnimationOptionConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_AnimationOption")]
		public IAnimationOption loadAnimation {
			get {
				return this._loadAnimation;
			}
			set {
				if (this._loadAnimation != value)
				{
					this._loadAnimation = value;
				}
			}
		}
		private IAnimationOption _loadAnimation = null;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonBooleanAnimationOptionConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_AnimationOption")]
		public IAnimationOption updateAnimation {
			get {
				return this._updateAnimation;
			}
			set {
				if (this._updateAnimation != value)
				{
					this._updateAnimation = value;
				}
			}
		}
		private IAnimationOption _updateAnimation = null;

		/// <summary>
		/// hoverAnimation is the only animation setting with a validator, and it builds a
		/// _HoverAnimationOption rather than an _AnimationOption from JSON objects.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonBooleanHoverAnimationOptionConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_HoverAnimationOption")]
		[_col.Validator(typeof(_HoverAnimationOptionValidator), false)]
		public IHoverAnimationOption hoverAnimation {
			get {
				return this._hoverAnimation;
			}
			set {
				value = new _HoverAnimationOptionValidator(false).validate(value, "hoverAnimation", this);
				if (this._hoverAnimation != value)
				{
					this._hoverAnimation = value;
				}
			}
		}
		private IHoverAnimationOption _hoverAnimation = null;

		[_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_OverlayOption")]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_OverlayOption")]
		public List<IOverlayOption> overlays {
			get {
				return this._overlays;
			}
			set {
				if (this._overlays != value)
				{
					this._overlays = value;
				}
			}
		}
		private List<IOverlayOption> _overlays = null;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextPlotConfigOption")]
		public ITextPlotConfigOption textConfig {
			get {
				return this._textConfig;
			}
			set {
				if (this._textConfig != value)
				{
					this._textConfig = value;
				}
			}
		}
		private ITextPlotConfigOption _textConfig = null;

		/// <summary>
		/// The selected and unselected styles, and the text styles after them, are independent
		/// settings. Each one is null until it is given.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_SelectionStyleOption")]
		public ISelectionStyleOption selectedStyle {
			get {
				return this._selectedStyle;
			}
			set {
				if (this._selectedStyle != value)
				{
					this._selectedStyle = value;
				}
			}
		}
		private ISelectionStyleOption _selectedStyle = null;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_SelectionStyleOption")]
		public ISelectionStyleOption unselectedStyle {
			get {
				return this._unselectedStyle;
			}
			set {
				if (this._unselectedStyle != value)
				{
					this._unselectedStyle = value;
				}
			}
		}
		private ISelectionStyleOption _unselectedStyle = null;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
		public ITextStyleOption selectedTextStyle {
			get {
				return this._selectedTextStyle;
			}
			set {
				if (this._selectedTextStyle != value)
				{
					this._selectedTextStyle = value;
				}
			}
		}
		private ITextStyleOption _selectedTextStyle = null;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
		public ITextStyleOption unselectedTextStyle {
			get {
				return this._unselectedTextStyle;
			}
			set {
				if (this._unselectedTextStyle != value)
				{
					this._unselectedTextStyle = value;
				}
			}
		}
		private ITextStyleOption _unselectedTextStyle = null;

		/// <summary>
		/// Both alignments are nullable and default to null, so "not set" can be told apart from
		/// every real HAlign or VAlign value.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(HAlign))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(HAlign))]
		public HAlign? hAlign {
			get {
				return this._hAlign;
			}
			set {
				if (this._hAlign != value)
				{
					this._hAlign = value;
				}
			}
		}
		private HAlign? _hAlign = null;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(VAlign))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(VAlign))]
		public VAlign? vAlign {
			get {
				return this._vAlign;
			}
			set {
				if (this._vAlign != value)
				{
					this._vAlign = value;
				}
			}
		}
		private VAlign? _vAlign = null;

		/// <summary>
		/// The palette accepts every JSON token form, through six converters. Whichever form was
		/// used, the palette validator runs on the resulting list before it is stored.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonArrayPaletteItemOptionArrayConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectPaletteItemOptionArrayConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringPaletteItemOptionArrayConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberPaletteItemOptionArrayConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonBooleanPaletteItemOptionArrayConverter), true)]
		[_col.Validator(typeof(_PaletteItemOptionsValidator), false)]
		public List<IPaletteItemOption> palette {
			get {
				return this._palette;
			}
			set {
				value = new _PaletteItemOptionsValidator(false).validate(value, "palette", this);
				if (this._palette != value)
				{
					this._palette = value;
				}
			}
		}
		private List<IPaletteItemOption> _palette = null;

		/// <summary>
		/// shapes accepts an array, an object or null, and its list passes through the symbol
		/// shapes validator first.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonArraySymbolItemOptionArrayConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectSymbolItemOptionArrayConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_col.Validator(typeof(_SymbolShapesValidator), false)]
		public List<ISymbolItemOption> shapes {
			get {
				return this._shapes;
			}
			set {
				value = new _SymbolShapesValidator(false).validate(value, "shapes", this);
				if (this._shapes != value)
				{
					this._shapes = value;
				}
			}
		}
		private List<ISymbolItemOption> _shapes = null;

		/// <summary>
		/// The string names the option class built for each series style entry, whether the JSON
		/// holds an array or a single object.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_SeriesStyleOption")]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_SeriesStyleOption")]
		public List<ISeriesStyleOption> seriesStyles {
			get {
				return this._seriesStyles;
			}
			set {
				if (this._seriesStyles != value)
				{
					this._seriesStyles = value;
				}
			}
		}
		private List<ISeriesStyleOption> _seriesStyles = null;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PlotBarOption")]
		public IPlotBarOption bar {
			get {
				return this._bar;
			}
			set {
				if (this._bar != value)
				{
					this._bar = value;
				}
			}
		}
		private IPlotBarOption _bar = null;

		/// <summary>
		/// Null means no gradient direction has been chosen. Otherwise the enum can arrive as a
		/// name or as a number.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(GradientFillDirection))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(GradientFillDirection))]
		public GradientFillDirection? gradientFillDirection {
			get {
				return this._gradientFillDirection;
			}
			set {
				if (this._gradientFillDirection != value)
				{
					this._gradientFillDirection = value;
				}
			}
		}
		private GradientFillDirection? _gradientFillDirection = null;

		[_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_ConfigPluginOption")]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_ConfigPluginOption")]
		public List<IConfigPluginOption> plugins {
			get {
				return this._plugins;
			}
			set {
				if (this._plugins != value)
				{
					this._plugins = value;
				}
			}
		}
		private List<IConfigPluginOption> _plugins = null;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_ZoomConfigOption")]
		public IZoomConfigOption zoom {
			get {
				return this._zoom;
			}
			set {
				if (this._zoom != value)
				{
					this._zoom = value;
				}
			}
		}
		private IZoomConfigOption _zoom = null;

		/// <summary>
		/// space is a nullable number with no validator, so any double or null is stored as given.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
		public double? space {
			get {
				return this._space;
			}
			set {
				if (this._space != value)
				{
					this._space = value;
				}
			}
		}
		private double? _space = null;

		/// <summary>
		/// Field initializers run before the base constructor. As a result, every default above is
		/// already in place when OptionLoader.load runs and overwrites the settings the JSON
		/// supplies. The base constructor receives null in place of the element, and this class
		/// does the loading itself.
		/// </summary>
		public _PlotConfigOption(JsonElement? option = null, bool? strictMode = null)
			   : base(null, strictMode)
		{
			// When option is null, nothing is loaded and the instance keeps every default.
			// strictMode is passed to both the base and the loader.
			if (option != null) OptionLoader.load<_PlotConfigOption>(this, option, strictMode);
		}

		//implement IQueryInterface.queryInterface
		public virtual _col.IQueryInterface queryInterface(string name)
		{
			// The match is an exact, case-sensitive string comparison. Any other name, including
			// null, falls through the switch and returns null. Because the method is virtual, an
			// override that adds names should still return null for names it does not handle.
			switch (name)
			{
				case "_IPlotConfigOption":
					return this;
			}
			return null;
		}
	}
}
