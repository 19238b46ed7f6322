/*
 * Holds the plot-level settings of a chart as typed properties, each backed by a private field and
 * tagged with attributes naming its JSON converters and, for some, a validator. The constructor
 * first writes a fixed default into every field. Only when a JsonElement is supplied does it then
 * pass the object, the element and strictMode to JsonOption.to. The setters for offset,
 * innerRadius, sweep, trackers, text, tooltip, hoverAnimation, palette and shapes send the
 * incoming value through a newly created validator and store what it returns; the other setters
 * store the value as given. queryInterface hands out the IPlotConfigOption view when asked for it
 * by name.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Implements three interfaces, but queryInterface answers by name for only one of them, so
    /// code that looks views up by name sees only IPlotConfigOption.
    /// </summary>
    public class _PlotConfigOption : _Option, IPlotConfigOption, IOption, IQueryInterface
    {
        /// <summary>
        /// Backing fields for the public properties. Within this class only the constructor and the
        /// property setters write them, and the constructor gives every field a starting value
        /// before any JSON is applied.
        /// </summary>
        private AxisMode _axisMode;
        /// <summary>
        /// Nullable, so the constructor's null default is a third state beside true and false, and
        /// it stays distinct from an explicit false.
        /// </summary>
        private bool? _symbols;
        private bool _swapAxes;
        private ClippingMode _clippingMode;
        private ShowNulls _showNulls;
        /// <summary>
        /// Uses the same ShowNulls enum as _showNulls, and starts with the same Gaps default, but
        /// the two are read and set separately.
        /// </summary>
        private ShowNulls _showNaNs;
        private LineAspect _lineAspect;
        /// <summary>
        /// Starts as null. When a value is set, it is whatever list the offset validator returns,
        /// not necessarily the caller's instance.
        /// </summary>
        private List<IValueOption> _offset;
        private double? _innerRadius;
        /// <summary>
        /// Non-nullable, starting at 360, which is also the upper number handed to its validator.
        /// _startAngle below starts at 0 and has no validator.
        /// </summary>
        private double _sweep;
        private double _startAngle;
        private List<IRuleOption> _rules;
        private IDataPointStyleOption _style;
        private IDataPointStyleOption _altStyle;
        private ITextStyleOption _textStyle;
        private IDataPointStyleOption _hoverStyle;
        private List<IPlotConfigTextOption> _text;
        private List<IPlotConfigTooltipOption> _tooltip;
        private IAnimationOption _loadAnimation;
        private IAnimationOption _updateAnimation;
        private IHoverAnimationOption _hoverAnimation;
        private List<IOverlayOption> _overlays;
        private ITextPlotConfigOption _textConfig;
        private ISelectionStyleOption _selectedStyle;
        private ISelectionStyleOption _unselectedStyle;
        private ITextStyleOption _selectedTextStyle;
        private ITextStyleOption _unselectedTextStyle;
        /// <summary>
        /// Both alignments are nullable and start as null. They list a null converter, which the
        /// non-nullable enums such as axisMode do not.
        /// </summary>
        private HAlign? _hAlign;
        private VAlign? _vAlign;
        private List<IPaletteItemOption> _palette;
        private List<ISymbolItemOption> _shapes;
        private List<ISeriesStyleOption> _seriesStyles;
        private IPlotBarOption _bar;
        private GradientFillDirection? _gradientFillDirection;
        private List<IConfigPluginOption> _plugins;
        private List<ITrackerOption> _trackers;
        private IZoomConfigOption _zoom;
        private double? _space;

        /// <summary>
        /// Non-nullable enum starting at Cartesian. A string-enum converter and a number-enum
        /// converter are listed, each given the enum type, and there is no null converter.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AxisMode))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AxisMode))]
        public AxisMode axisMode
        {
            get
            {
                return _axisMode;
            }
            set
            {
                // Enum values are compared by value. The field is written only when the value
                // changes, and nothing else runs in the branch, so after every set the field
                // equals the assigned value.
                if (_axisMode != value)
                {
                    _axisMode = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool? symbols
        {
            get
            {
                return _symbols;
            }
            set
            {
                // Uses lifted bool? comparison: null against null counts as equal, so no write
                // happens, while null against false counts as different and the field is written.
                if (_symbols != value)
                {
                    _symbols = value;
                }
            }
        }

        /// <summary>
        /// Plain bool starting at false, so unlike symbols it has no unset state and lists only the
        /// boolean converter.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool swapAxes
        {
            get
            {
                return _swapAxes;
            }
            set
            {
                if (_swapAxes != value)
                {
                    _swapAxes = value;
                }
            }
        }

        /// <summary>
        /// Starts at ClippingMode.None. It accepts the same pair of enum converters as axisMode and
        /// has no validator.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(ClippingMode))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(ClippingMode))]
        public ClippingMode clippingMode
        {
            get
            {
                return _clippingMode;
            }
            set
            {
                if (_clippingMode != value)
                {
                    _clippingMode = value;
                }
            }
        }

        /// <summary>
        /// Starts at Gaps. The converter pair here repeats the one on showNaNs, since both use the
        /// ShowNulls enum.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(ShowNulls))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(ShowNulls))]
        public ShowNulls showNulls
        {
            get
            {
                return _showNulls;
            }
            set
            {
                if (_showNulls != value)
                {
                    _showNulls = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(ShowNulls))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(ShowNulls))]
        public ShowNulls showNaNs
        {
            get
            {
                return _showNaNs;
            }
            set
            {
                if (_showNaNs != value)
                {
                    _showNaNs = value;
                }
            }
        }

        /// <summary>
        /// Starts at LineAspect.Default, with the same string and number enum converter pair as the
        /// other non-nullable enums.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(LineAspect))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(LineAspect))]
        public LineAspect lineAspect
        {
            get
            {
                return _lineAspect;
            }
            set
            {
                if (_lineAspect != value)
                {
                    _lineAspect = value;
                }
            }
        }

        /// <summary>
        /// Five converter attributes, each with false as its flag. The object converter takes one
        /// more false argument, and a null converter is included, so null is among the listed
        /// shapes.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayPlotConfigOffsetArrayConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPlotConfigOffsetArrayConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPercentageValueOptionArrayConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionArrayConverter), false, false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [Validator(typeof(_PlotConfigOffsetValidator), false)]
        public List<IValueOption> offset
        {
            get
            {
                return _offset;
            }
            set
            {
                // The validator is built fresh on every assignment and runs before the comparison,
                // with an empty string and this as its other arguments. Its return value replaces
                // value, so the field holds the validated result rather than what the caller
                // passed.
                value = new _PlotConfigOffsetValidator(false).validate(value, "", this);
                // Reference comparison: a different list with the same items is still stored,
                // while setting the same list instance again writes nothing.
                if (!ReferenceEquals(_offset, value))
                {
                    _offset = value;
                }
            }
        }

        /// <summary>
        /// Nullable with a null default. Null is among the accepted JSON shapes, and a null value
        /// still goes through the validator on set.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
        [Validator(typeof(_InnerRadiusValidator), false)]
        public double? innerRadius
        {
            get
            {
                return _innerRadius;
            }
            set
            {
                // Validates before comparing, so the lifted != on double? compares the stored
                // value with the validated result; null against null skips the write.
                value = new _InnerRadiusValidator(false).validate(value, "", this);
                if (_innerRadius != value)
                {
                    _innerRadius = value;
                }
            }
        }

        /// <summary>
        /// The Validator attribute carries 0, 360 and true, the same numbers the setter passes to
        /// its own _NumberValidator instance.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
        [Validator(typeof(_NumberValidator), false, 0, 360, true)]
        public double sweep
        {
            get
            {
                return _sweep;
            }
            set
            {
                // The validator is built with lower 0 and upper 360, and its result is what gets
                // stored. The constructor's 360 default is written straight to the field, so it
                // never passes through this call.
                value = new _NumberValidator(false, (double?)(0), (double?)(360), true, false).validate(value, "", this);
                if (_sweep != value)
                {
                    _sweep = value;
                }
            }
        }

        /// <summary>
        /// Has no validator, so any double is stored, including negative values or values above
        /// 360.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
        public double startAngle
        {
            get
            {
                return _startAngle;
            }
            set
            {
                // Because NaN != NaN is true, assigning NaN writes the field every time, even when
                // it already holds NaN.
                if (_startAngle != value)
                {
                    _startAngle = value;
                }
            }
        }

        /// <summary>
        /// The array and object converters are both given the "_RuleOption" type name, and null is
        /// accepted. No validator runs on set.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_RuleOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_RuleOption")]
        public List<IRuleOption> rules
        {
            get
            {
                return _rules;
            }
            set
            {
                // The caller's list instance itself is stored, so later changes the caller makes
                // to that list show through this property.
                if (!ReferenceEquals(_rules, value))
                {
                    _rules = value;
                }
            }
        }

        /// <summary>
        /// Accepts a null converter or an object converter given "_DataPointStyleOption". The
        /// setter stores the instance as given.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_DataPointStyleOption")]
        public IDataPointStyleOption style
        {
            get
            {
                return _style;
            }
            set
            {
                if (!ReferenceEquals(_style, value))
                {
                    _style = value;
                }
            }
        }

        /// <summary>
        /// Like rules, this accepts array, object or null shapes, and it adds a validator that the
        /// setter runs on each assignment.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_TrackerOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_TrackerOption")]
        [Validator(typeof(_TrackerOptionsValidator), false)]
        public List<ITrackerOption> trackers
        {
            get
            {
                return _trackers;
            }
            set
            {
                // This validator takes two false arguments where the other validators in this
                // class take one. Its result, not the caller's list, is what the reference check
                // and the store use.
                value = new _TrackerOptionsValidator(false, false).validate(value, "", this);
                if (!ReferenceEquals(_trackers, value))
                {
                    _trackers = value;
                }
            }
        }

        /// <summary>
        /// Same converter setup as style and hoverStyle, except the object converter gets an extra
        /// true argument.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_DataPointStyleOption", true)]
        public IDataPointStyleOption altStyle
        {
            get
            {
                return _altStyle;
            }
            set
            {
                if (!ReferenceEquals(_altStyle, value))
                {
                    _altStyle = value;
                }
            }
        }

        /// <summary>
        /// Null or an object converted as "_TextStyleOption". The selected and unselected text
        /// style properties below use the same converter pair.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption textStyle
        {
            get
            {
                return _textStyle;
            }
            set
            {
                if (!ReferenceEquals(_textStyle, value))
                {
                    _textStyle = value;
                }
            }
        }

        /// <summary>
        /// Converter setup is identical to style's. Both hold IDataPointStyleOption and are stored
        /// by reference without validation.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_DataPointStyleOption")]
        public IDataPointStyleOption hoverStyle
        {
            get
            {
                return _hoverStyle;
            }
            set
            {
                if (!ReferenceEquals(_hoverStyle, value))
                {
                    _hoverStyle = value;
                }
            }
        }

        /// <summary>
        /// Unlike most validators in this class, the Validator attribute here carries true, and the
        /// setter constructs its validator with true as well.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_PlotConfigTextOption")]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_PlotConfigTextOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [Validator(typeof(_PlotConfigTextValidator), true)]
        public List<IPlotConfigTextOption> text
        {
            get
            {
                return _text;
            }
            set
            {
                // The validated list replaces value before the reference check, so returning the
                // same instance that is already stored leaves the field untouched.
                value = new _PlotConfigTextValidator(true).validate(value, "", this);
                if (!ReferenceEquals(_text, value))
                {
                    _text = value;
                }
            }
        }

        /// <summary>
        /// Mirrors text: array, null and object converters given "_PlotConfigTooltipOption", plus a
        /// validator flagged true.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_PlotConfigTooltipOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_PlotConfigTooltipOption")]
        [Validator(typeof(_PlotConfigTooltipArrayValidator), true)]
        public List<IPlotConfigTooltipOption> tooltip
        {
            get
            {
                return _tooltip;
            }
            set
            {
                // Constructed with true, matching the attribute. As elsewhere, what is stored is
                // the validator's return value.
                value = new _PlotConfigTooltipArrayValidator(true).validate(value, "", this);
                if (!ReferenceEquals(_tooltip, value))
                {
                    _tooltip = value;
                }
            }
        }

        /// <summary>
        /// Its boolean converter is the loading-animation one, unlike updateAnimation, which lists
        /// a different boolean converter with the same object and null converters.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanLoadingAnimationOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_AnimationOption")]
        public IAnimationOption loadAnimation
        {
            get
            {
                return _loadAnimation;
            }
            set
            {
                if (!ReferenceEquals(_loadAnimation, value))
                {
                    _loadAnimation = value;
                }
            }
        }

        /// <summary>
        /// Shares the "_AnimationOption" object converter with loadAnimation, but the boolean case
        /// goes through _JsonBooleanAnimationOptionConverter.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanAnimationOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_AnimationOption")]
        public IAnimationOption updateAnimation
        {
            get
            {
                return _updateAnimation;
            }
            set
            {
                if (!ReferenceEquals(_updateAnimation, value))
                {
                    _updateAnimation = value;
                }
            }
        }

        /// <summary>
        /// Null, boolean and object shapes are listed, and a validator flagged false runs on set.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanHoverAnimationOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_HoverAnimationOption")]
        [Validator(typeof(_HoverAnimationOptionValidator), false)]
        public IHoverAnimationOption hoverAnimation
        {
            get
            {
                return _hoverAnimation;
            }
            set
            {
                // The validator sees null too, and whatever it returns, null or not, becomes the
                // stored value.
                value = new _HoverAnimationOptionValidator(false).validate(value, "", this);
                if (!ReferenceEquals(_hoverAnimation, value))
                {
                    _hoverAnimation = value;
                }
            }
        }

        /// <summary>
        /// No validator runs, so the list is stored as given and shared with the caller.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_OverlayOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_OverlayOption")]
        public List<IOverlayOption> overlays
        {
            get
            {
                return _overlays;
            }
            set
            {
                if (!ReferenceEquals(_overlays, value))
                {
                    _overlays = value;
                }
            }
        }

        /// <summary>
        /// A single nested option object, or null. It is stored by reference, so changes to that
        /// object are visible through this property.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextPlotConfigOption")]
        public ITextPlotConfigOption textConfig
        {
            get
            {
                return _textConfig;
            }
            set
            {
                if (!ReferenceEquals(_textConfig, value))
                {
                    _textConfig = value;
                }
            }
        }

        /// <summary>
        /// Selected and unselected styles use the same "_SelectionStyleOption" converter and are
        /// kept in separate fields with no link between them.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_SelectionStyleOption")]
        public ISelectionStyleOption selectedStyle
        {
            get
            {
                return _selectedStyle;
            }
            set
            {
                if (!ReferenceEquals(_selectedStyle, value))
                {
                    _selectedStyle = value;
                }
            }
        }

        /// <summary>
        /// Set independently of selectedStyle. Assigning one never changes the other.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_SelectionStyleOption")]
        public ISelectionStyleOption unselectedStyle
        {
            get
            {
                return _unselectedStyle;
            }
            set
            {
                if (!ReferenceEquals(_unselectedStyle, value))
                {
                    _unselectedStyle = value;
                }
            }
        }

        /// <summary>
        /// Both selection text styles start as null and are stored without validation.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption selectedTextStyle
        {
            get
            {
                return _selectedTextStyle;
            }
            set
            {
                if (!ReferenceEquals(_selectedTextStyle, value))
                {
                    _selectedTextStyle = value;
                }
            }
        }

        /// <summary>
        /// Same converter pair as textStyle and selectedTextStyle.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption unselectedTextStyle
        {
            get
            {
                return _unselectedTextStyle;
            }
            set
            {
                if (!ReferenceEquals(_unselectedTextStyle, value))
                {
                    _unselectedTextStyle = value;
                }
            }
        }

        /// <summary>
        /// Nullable, so null means no horizontal alignment has been chosen. The lifted != treats
        /// null against null as equal.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(HAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(HAlign))]
        public HAlign? hAlign
        {
            get
            {
                return _hAlign;
            }
            set
            {
                if (_hAlign != value)
                {
                    _hAlign = value;
                }
            }
        }

        /// <summary>
        /// Same pattern as hAlign, using the VAlign enum.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(VAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(VAlign))]
        public VAlign? vAlign
        {
            get
            {
                return _vAlign;
            }
            set
            {
                if (_vAlign != value)
                {
                    _vAlign = value;
                }
            }
        }

        /// <summary>
        /// Six converter attributes cover array, object, string, null, number and boolean shapes
        /// for the palette list.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayPaletteItemOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectPaletteItemOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringPaletteItemOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPaletteItemOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanPaletteItemOptionArrayConverter), true)]
        [Validator(typeof(_PaletteItemOptionsValidator), false)]
        public List<IPaletteItemOption> palette
        {
            get
            {
                return _palette;
            }
            set
            {
                // The palette validator runs before the reference check. A list it returns in
                // place of the caller's list is what ends up stored.
                value = new _PaletteItemOptionsValidator(false).validate(value, "", this);
                if (!ReferenceEquals(_palette, value))
                {
                    _palette = value;
                }
            }
        }

        /// <summary>
        /// Array, object and null shapes are listed for shapes, with a validator flagged false.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArraySymbolItemOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectSymbolItemOptionArrayConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [Validator(typeof(_SymbolShapesValidator), false)]
        public List<ISymbolItemOption> shapes
        {
            get
            {
                return _shapes;
            }
            set
            {
                // Same validate-then-store order as palette, so the field holds the validator's
                // result.
                value = new _SymbolShapesValidator(false).validate(value, "", this);
                if (!ReferenceEquals(_shapes, value))
                {
                    _shapes = value;
                }
            }
        }

        /// <summary>
        /// Array or object shapes with "_SeriesStyleOption", or null. The setter stores the list
        /// without validation.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_SeriesStyleOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_SeriesStyleOption")]
        public List<ISeriesStyleOption> seriesStyles
        {
            get
            {
                return _seriesStyles;
            }
            set
            {
                if (!ReferenceEquals(_seriesStyles, value))
                {
                    _seriesStyles = value;
                }
            }
        }

        /// <summary>
        /// A single nested bar option, or null, stored by reference.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PlotBarOption")]
        public IPlotBarOption bar
        {
            get
            {
                return _bar;
            }
            set
            {
                if (!ReferenceEquals(_bar, value))
                {
                    _bar = value;
                }
            }
        }

        /// <summary>
        /// A nullable enum whose default of null leaves the direction unset, with null, string-enum
        /// and number-enum converters.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(GradientFillDirection))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(GradientFillDirection))]
        public GradientFillDirection? gradientFillDirection
        {
            get
            {
                return _gradientFillDirection;
            }
            set
            {
                if (_gradientFillDirection != value)
                {
                    _gradientFillDirection = value;
                }
            }
        }

        /// <summary>
        /// Plugins list with array, null and object converters given "_ConfigPluginOption". It is
        /// stored as given.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_ConfigPluginOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_ConfigPluginOption")]
        public List<IConfigPluginOption> plugins
        {
            get
            {
                return _plugins;
            }
            set
            {
                if (!ReferenceEquals(_plugins, value))
                {
                    _plugins = value;
                }
            }
        }

        /// <summary>
        /// Zoom settings as one nested object, or null, without validation.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_ZoomConfigOption")]
        public IZoomConfigOption zoom
        {
            get
            {
                return _zoom;
            }
            set
            {
                if (!ReferenceEquals(_zoom, value))
                {
                    _zoom = value;
                }
            }
        }

        /// <summary>
        /// Nullable number with a null default. Unlike innerRadius it has no validator, so any
        /// double or null is stored.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
        public double? space
        {
            get
            {
                return _space;
            }
            set
            {
                if (_space != value)
                {
                    _space = value;
                }
            }
        }

        /// <summary>
        /// Passes null rather than option to the base constructor, so the JSON element is applied
        /// only here, after the defaults are written.
        /// </summary>
        public _PlotConfigOption(Nullable<JsonElement> option = null, Nullable<bool> strictMode = null) : base(null, strictMode)
        {
            // Defaults go straight into the fields, bypassing the setters. None of them, such as
            // sweep's 360, are run through the validators.
            this._axisMode = AxisMode.Cartesian;
            this._symbols = null;
            this._swapAxes = false;
            this._clippingMode = ClippingMode.None;
            this._showNulls = ShowNulls.Gaps;
            this._showNaNs = ShowNulls.Gaps;
            this._lineAspect = LineAspect.Default;
            this._offset = null;
            this._innerRadius = null;
            this._sweep = 360;
            this._startAngle = 0;
            this._rules = null;
            this._style = null;
            this._trackers = null;
            this._altStyle = null;
            this._textStyle = null;
            this._hoverStyle = null;
            this._text = null;
            this._tooltip = null;
            this._loadAnimation = null;
            this._updateAnimation = null;
            this._hoverAnimation = null;
            this._overlays = null;
            this._textConfig = null;
            this._selectedStyle = null;
            this._unselectedStyle = null;
            this._selectedTextStyle = null;
            this._unselectedTextStyle = null;
            this._hAlign = null;
            this._vAlign = null;
            this._palette = null;
            this._shapes = null;
            this._seriesStyles = null;
            this._bar = null;
            this._gradientFillDirection = null;
            this._plugins = null;
            this._zoom = null;
            this._space = null;
            // Runs only when an element was supplied. Because it comes after the defaults, any
            // field that JsonOption.to leaves untouched keeps its default, whereas writing the
            // defaults afterwards would overwrite the parsed values.
            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }

        /// <summary>
        /// Virtual, so a derived class can answer for more names. This version returns the object
        /// itself for one name and null for every other name.
        /// </summary>
        public virtual IQueryInterface queryInterface(string name)
        {
            // A string switch sends a null name to the default branch, so passing null returns
            // null rather than throwing.
            switch (name)
            {
                // nameof yields the simple name "IPlotConfigOption" with no namespace, so a
                // namespace-qualified string falls through to default.
                case nameof(IPlotConfigOption):
                    return this;
                default:
                    // "IOption" and "IQueryInterface" also land here and get null, even though the
                    // class implements both interfaces.
                    return null;
            }
        }

    }
}
