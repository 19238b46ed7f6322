/*
 * Holds the settings of one chart axis as public properties, each backed by a private field and
 * decorated with the JSON converters, and in places a validator, that the property lists. The
 * constructor first puts every field at a default, mostly null, with AxisType.Linear, no grids,
 * TickMark.None for the group grid and zero padding. Only when a JsonElement is passed does it
 * then hand the instance to _AdvancedJsonDeserializer together with strictMode. Several setters
 * run the incoming value through a validator built on the spot and keep what it returns. Every
 * setter writes its field only when the new value differs under the != operator of the property's
 * type.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
  /// <summary>
  /// The object is mutable and keeps the references it is given: setters without a validator store
  /// the very list or option object assigned, so later changes to that object by the caller show
  /// through this axis.
  /// </summary>
  public class _AxisOption:_Option, IAxisOption
  {
    /// <summary>
    /// Not nullable, unlike most fields here; the constructor starts it at AxisType.Linear, and the
    /// type property lists no null converter for it.
    /// </summary>
    private AxisType _type;
    /// <summary>
    /// Holds whatever list the plots validator returned, not necessarily the list that was
    /// assigned.
    /// </summary>
    private List<string> _plots;
    private string _title;
    private AxisPosition? _position;
    private OverlappingLabels? _overlappingLabels;
    /// <summary>
    /// Shares the AxisPosition? type with _position, but the labels property lists one more
    /// converter than position does.
    /// </summary>
    private AxisPosition? _labels;
    /// <summary>
    /// _max and _min hold IValueOption objects that pass through the same validator class, which is
    /// told apart for the two only by its second constructor argument.
    /// </summary>
    private IValueOption _max;
    private IValueOption _min;
    private IFormatOption _format;
    private IValueScaleOption _scale;
    private bool? _percentage;
    private bool? _axisLine;
    private IStyleOption _style;
    private ITextStyleOption _textStyle;
    private ITextStyleOption _hoverStyle;
    private ILabelStyleOption _labelStyle;
    private ILabelStyleOption _titleStyle;
    private IAxisUnitOption _majorUnit;
    private IAxisUnitOption _minorUnit;
    private DateMode? _dateMode;
    private TickMark? _majorTicks;
    private TickMark? _minorTicks;
    private double? _majorTickSize;
    private double? _minorTickSize;
    private IStyleOption _majorTickStyle;
    private IStyleOption _minorTickStyle;
    /// <summary>
    /// _majorGrid and _minorGrid are plain bools that start false, so unlike _percentage or
    /// _axisLine they have no null state.
    /// </summary>
    private bool _majorGrid;
    private bool _minorGrid;
    private IStyleOption _majorGridStyle;
    private IStyleOption _minorGridStyle;
    private IStyleOption _lineStyle;
    private double? _origin;
    private bool? _reversed;
    /// <summary>
    /// One nullable double per entry; the list itself may also be null, which is its constructor
    /// default.
    /// </summary>
    private List<double?> _labelAngle;
    private double? _logBase;
    private HAlign? _labelAlignment;
    private IValueOption _width;
    private IValueOption _height;
    private IValueOption _maxHeight;
    private IValueOption _maxWidth;
    private double? _viewSize;
    private bool? _scrollbarVisible;
    /// <summary>
    /// A non-nullable TickMark that starts at TickMark.None, while _majorTicks and _minorTicks
    /// above are nullable and start null.
    /// </summary>
    private TickMark _groupGrid;
    private IStyleOption _groupGridStyle;
    private bool? _useActualMax;
    private bool? _useActualMin;
    private List<IRuleOption> _rules;
    private IUnitLabelOption _unitLabel;
    private List<IConfigPluginOption> _plugins;
    /// <summary>
    /// A plain double that starts at 0; its property lists only a number converter.
    /// </summary>
    private double _axisPadding;
    private IPlotConfigTooltipOption _tooltip;
    private List<ITrackerOption> _trackers;
    private List<string> _labelTemplate;
    private string _name;

    /// <summary>
    /// Lists a string and a number enum converter for AxisType but no null converter, in line with
    /// its non-nullable field.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AxisType))]
    [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AxisType))]
    public AxisType type {
      get {
        return _type;
      }
      set {
        // For an enum, != compares the underlying values, so assigning the current type leaves the
        // field as it is.
        if (_type != value) {
          _type = value;
          
        }
      }
    }

    /// <summary>
    /// The third converter on this property gets "," as an extra argument, unlike the other two.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter), true, ",")]
    [Validator(typeof(_NameArrayOptionValidator), false)]
    public List<string> plots {
      get {
        return _plots;
      }
      set {
        // A new _NameArrayOptionValidator(false) gets the list, a strings._Option entry and this
        // instance; the setter goes on with the returned list. The Validator attribute above names
        // the same class, but this setter does not read it, so the arguments must be changed here
        // as well.
        value = new _NameArrayOptionValidator(false).validate(value, strings._Option.AxisOption_plots, this);
        // List<string> has no == overload, so this is a reference test: assigning the same list
        // object is a no-op, while a new list with equal names is still stored.
        if (_plots != value) {
          _plots = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PlotConfigTooltipOption")]
    public IPlotConfigTooltipOption tooltip {
      get {
        return _tooltip;
      }
      set {
        if (_tooltip != value) {
          _tooltip = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_TrackerOption")]
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_TrackerOption")]
    [Validator(typeof(_TrackerOptionsValidator), false, true)]
    public List<ITrackerOption> trackers {
      get {
        return _trackers;
      }
      set {
        // The validator is built with (false, true), the same flags the attribute shows, and its
        // result replaces the assigned value before the comparison.
        value = new _TrackerOptionsValidator(false, true).validate(value, strings._Option.AxisOption_tracker, this);
        if (_trackers != value) {
          _trackers = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
    public string title {
      get {
        return _title;
      }
      set {
        // For strings != compares contents ordinally, so an equal string in a different instance
        // does not rewrite the field, and null versus "" counts as a change.
        if (_title != value) {
          _title = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AxisPosition))]
    [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AxisPosition))]
    public AxisPosition? position {
      get {
        return _position;
      }
      set {
        // Lifted != on a nullable enum treats null as its own value: going from any position to
        // null, or back, is stored.
        if (_position != value) {
          _position = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(OverlappingLabels))]
    [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(OverlappingLabels))]
    public OverlappingLabels? overlappingLabels {
      get {
        return _overlappingLabels;
      }
      set {
        if (_overlappingLabels != value) {
          _overlappingLabels = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AxisPosition))]
    [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AxisPosition))]
    [_JsonDeserializerConverter(typeof(_JsonBooleanLabelsPositionConverter), true)]
    public AxisPosition? labels {
      get {
        return _labels;
      }
      set {
        if (_labels != value) {
          _labels = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonNumberNumberValueOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonDateDateValueOptionConverter), false)]
    [Validator(typeof(_AxisOptionMaxMinValueValidator), true)]
    public IValueOption max {
      get {
        return _max;
      }
      set {
        // max and min differ only in the second constructor argument, true here and false in min.
        // The Validator attribute shows a single argument while this call passes two, and only the
        // call runs on assignment. The validator also receives this instance, and its returned
        // value, not the assigned one, is what gets compared and stored.
        value = new _AxisOptionMaxMinValueValidator(true, true).validate(value, strings._Option.AxisOption_max, this);
        // IValueOption is an interface, so != is a reference comparison: a different object
        // holding an equal value still replaces the field.
        if (_max != value) {
          _max = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonNumberNumberValueOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonDateDateValueOptionConverter), false)]
    [Validator(typeof(_AxisOptionMaxMinValueValidator), true, false)]
    public IValueOption min {
      get {
        return _min;
      }
      set {
        // Same validator class as max with false as its second argument; keep the two calls in
        // step when changing either.
        value = new _AxisOptionMaxMinValueValidator(true, false).validate(value, strings._Option.AxisOption_min, this);
        if (_min != value) {
          _min = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonStringFormatOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_FormatOption")]
    public IFormatOption format {
      get {
        return _format;
      }
      set {
        if (_format != value) {
          _format = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_ValueScaleOption")]
    public IValueScaleOption scale {
      get {
        return _scale;
      }
      set {
        if (_scale != value) {
          _scale = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
    public bool? percentage {
      get {
        return _percentage;
      }
      set {
        // For bool?, lifted != makes null distinct from both true and false: moving from false to
        // null is a change and is stored, while false to false is skipped.
        if (_percentage != value) {
          _percentage = value;
       }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
    public bool? axisLine {
      get {
        return _axisLine;
      }
      set {
        if (_axisLine != value) {
          _axisLine = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
    public IStyleOption style {
      get {
        return _style;
      }
      set {
        if (_style != value) {
          _style = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
    public ITextStyleOption textStyle {
      get {
        return _textStyle;
      }
      set {
        if (_textStyle != value) {
          _textStyle = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
    public ITextStyleOption hoverStyle {
      get {
        return _hoverStyle;
      }
      set {
        if (_hoverStyle != value) {
          _hoverStyle = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_LabelStyleOption")]
    public ILabelStyleOption labelStyle {
      get {
        return _labelStyle;
      }
      set {
        if (_labelStyle != value) {
          _labelStyle = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_LabelStyleOption")]
    public ILabelStyleOption titleStyle {
      get {
        return _titleStyle;
      }
      set {
        if (_titleStyle != value) {
          _titleStyle = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonNumberAxisUnitOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_AxisUnitOption")]
    public IAxisUnitOption majorUnit {
      get {
        return _majorUnit;
      }
      set {
        if (_majorUnit != value) {
          _majorUnit = value;
         
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonNumberAxisUnitOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_AxisUnitOption")]
    public IAxisUnitOption minorUnit {
      get {
        return _minorUnit;
      }
      set {
        if (_minorUnit != value) {
          _minorUnit = value;
         
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(DateMode))]
    [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(DateMode))]
    public DateMode? dateMode {
      get {
        return _dateMode;
      }
      set {
        if (_dateMode != value) {
          _dateMode = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(TickMark))]
    [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(TickMark))]
    public TickMark? majorTicks {
      get {
        return _majorTicks;
      }
      set {
        if (_majorTicks != value) {
          _majorTicks = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(TickMark))]
    [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(TickMark))]
    public TickMark? minorTicks {
      get {
        return _minorTicks;
      }
      set {
        if (_minorTicks != value) {
          _minorTicks = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
    public double? majorTickSize {
      get {
        return _majorTickSize;
      }
      set {
        // Lifted != on double?: null to 0 counts as a change and is stored, while 2.0 to 2.0 is
        // skipped.
        if (_majorTickSize != value) {
          _majorTickSize = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
    public double? minorTickSize {
      get {
        return _minorTickSize;
      }
      set {
        if (_minorTickSize != value) {
          _minorTickSize = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
    public IStyleOption majorTickStyle {
      get {
        return _majorTickStyle;
      }
      set {
        if (_majorTickStyle != value) {
          _majorTickStyle = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
    public IStyleOption minorTickStyle {
      get {
        return _minorTickStyle;
      }
      set {
        if (_minorTickStyle != value) {
          _minorTickStyle = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
    public bool majorGrid {
      get {
        return _majorGrid;
      }
      set {
        if (_majorGrid != value) {
          _majorGrid = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
    public bool minorGrid {
      get {
        return _minorGrid;
      }
      set {
        if (_minorGrid != value) {
          _minorGrid = value;
          
        }
      }
    }


    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
    public IStyleOption majorGridStyle {
      get {
        return _majorGridStyle;
      }
      set {
        if (_majorGridStyle != value) {
          _majorGridStyle = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
    public IStyleOption minorGridStyle {
      get {
        return _minorGridStyle;
      }
      set {
        if (_minorGridStyle != value) {
          _minorGridStyle = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
    public IStyleOption lineStyle {
      get {
        return _lineStyle;
      }
      set {
        if (_lineStyle != value) {
          _lineStyle = value;
          
        }
      }
    }

      [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
    public double? origin {
      get {
        return _origin;
      }
      set {
        if (_origin != value) {
          _origin = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
    public bool? reversed {
      get {
        return _reversed;
      }
      set {
        if (_reversed != value) {
          _reversed = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonArrayNullableNumberArrayConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberNullableNumberArrayConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringLabelAngleConverter), true)]
    [Validator(typeof(_LabelAngleValidator), false)]
    public List<double?> labelAngle {
      get {
        return _labelAngle;
      }
      set {
        // _LabelAngleValidator(false) gets the list with a strings._Option entry and this
        // instance, and its result is what the reference test and the store use.
        value = new _LabelAngleValidator(false).validate(value, strings._Option.AxisOption_angle, this);
        if (_labelAngle != value) {
          _labelAngle = value;
          
        }
      }
    }


    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
    [Validator(typeof(_LogBaseValidator), true)]
    public double? logBase {
      get {
        return _logBase;
      }
      set {
        // Whatever _LogBaseValidator(true) returns is stored; which bases it accepts is decided
        // inside that validator, not in this setter.
        value = new _LogBaseValidator(true).validate(value, strings._Option.AxisOption_logBase, this);
        if (_logBase != value) {
          _logBase = value;
            
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(HAlign))]
    [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(HAlign))]
    public HAlign? labelAlignment {
      get {
        return _labelAlignment;
      }
      set {
        if (_labelAlignment != value) {
          _labelAlignment = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
    [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
    public IValueOption width {
      get {
        return _width;
      }
      set {
        // The attribute shows three arguments while this call passes six; the call is what applies
        // on assignment. width, height, maxWidth and maxHeight build this validator with identical
        // arguments and differ only in the strings._Option entry, so keeping them consistent means
        // editing all four.
        value = new _ValueOptionWithPixelPercentageValidator(false, 0D, 1, false, false, false).validate(value, strings._Option.AxisOption_width, this);
        if (_width != value) {
          _width = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
    [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
    public IValueOption height {
      get {
        return _height;
      }
      set {
        // Same validator and arguments as width; only the strings._Option entry changes.
        value = new _ValueOptionWithPixelPercentageValidator(false, 0D, 1, false, false, false).validate(value, strings._Option.AxisOption_height, this);
        if (_height != value) {
          _height = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
    [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
    public IValueOption maxWidth {
      get {
        return _maxWidth;
      }
      set {
        // Same validator and arguments as width and height, with its own strings._Option entry.
        value = new _ValueOptionWithPixelPercentageValidator(false, 0D, 1, false, false, false).validate(value, strings._Option.AxisOption_maxWidth, this);
        if (_maxWidth != value) {
          _maxWidth = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
    [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
    public IValueOption maxHeight {
      get {
        return _maxHeight;
      }
      set {
        // Same validator and arguments as the other three size properties.
        value = new _ValueOptionWithPixelPercentageValidator(false, 0D, 1, false, false, false).validate(value, strings._Option.AxisOption_maxHeight, this);
        if (_maxHeight != value) {
          _maxHeight = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
    [Validator(typeof(_NumberOrNullValidator), false, 0, 1, false, false, true, false)]
    public double? viewSize {
      get {
        return _viewSize;
      }
      set {
        // Here the seven arguments in the call match those in the Validator attribute, unlike
        // width or max; a JSON null has a listed converter and the validator receives the nullable
        // value.
        value = new _NumberOrNullValidator(false, 0D, 1, false, false, true, false).validate(value, strings._Option.AxisOption_viewSize, this);
        if (_viewSize != value) {
          _viewSize = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
    public bool? scrollbarVisible {
      get {
        return _scrollbarVisible;
      }
      set {
        // Lifted != means null, true and false are three distinct states, and a change between any
        // two of them is stored.
        if (_scrollbarVisible != value) {
          _scrollbarVisible = value;
          
        }
      }
    }

    /// <summary>
    /// No null converter is listed, since the field is a non-nullable TickMark that starts at
    /// TickMark.None.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(TickMark))]
    [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(TickMark))]
    public TickMark groupGrid {
      get {
        return _groupGrid;
      }
      set {
        if (_groupGrid != value) {
          _groupGrid = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
    public IStyleOption groupGridStyle {
      get {
        return _groupGridStyle;
      }
      set {
        if (_groupGridStyle != value) {
          _groupGridStyle = value;
          
        }
      }
    }


    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
    public bool? useActualMax {
      get {
        return _useActualMax;
      }
      set {
        // useActualMax and useActualMin are nullable flags that start null and are stored as
        // given, without a validator.
        if (_useActualMax != value) {
          _useActualMax = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
    public bool? useActualMin {
      get {
        return _useActualMin;
      }
      set {
        if (_useActualMin != value) {
          _useActualMin = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_RuleOption")]
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_RuleOption")]
    public List<IRuleOption> rules {
      get {
        return _rules;
      }
      set {
        if (_rules != value) {
          _rules = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_UnitLabelOption")]
    public IUnitLabelOption unitLabel {
      get {
        return _unitLabel;
      }
      set {
        if (_unitLabel != value) {
          _unitLabel = value;
          
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_ConfigPluginOption")]
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_ConfigPluginOption")]
    public List<IConfigPluginOption> plugins {
      get {
        return _plugins;
      }
      // Like rules, plugins is stored without validation; the converters receive
      // "_ConfigPluginOption" as the element class name.
      set {
        if (_plugins != value) {
          _plugins = value;
         
        }
      }
    }

    
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
    public double axisPadding {
      get {
        return _axisPadding;
      }
      set {
        // For a plain double, NaN != NaN is true, so assigning NaN writes the field again each
        // time, while any other equal value is skipped.
        if (_axisPadding != value) {
          _axisPadding = value;
          
        }
      }
    }

    /// <summary>
    /// The array converter here gets an extra true argument that the plots property's array
    /// converter does not.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter), true, true)]
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter), true)]
    [Validator(typeof(_StringArrayValidator), true, true, false, false)]
    public List<string> labelTemplate {
      get {
        return _labelTemplate;
      }
      set {
        // The Validator attribute shows four flags while this call passes five, ending with true;
        // only the call runs on assignment, and its result is what is compared and stored.
        value = new _StringArrayValidator(true, true, false, false, true).validate(value, strings._Option.AxisOption_labelTemplate, this);
        if (_labelTemplate != value) {
          _labelTemplate = value;
          
        }
      }
    }


  
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
    public string name {
      get {
        return _name;
      }
      set {
        // Ordinal string comparison again: an identical name is not rewritten, and null versus ""
        // counts as a change.
        if (_name != value) {
          _name = value;
          
        }
      }
    }



    /// <summary>
    /// option defaults to null, in which case only the defaults below apply. The base constructor
    /// gets null in place of the element, and the element is read at the end of this constructor
    /// once the defaults are set. strictMode goes both to the base and to the deserializer.
    /// </summary>
    public _AxisOption(System.Text.Json.JsonElement? option = null, bool? strictMode = null) : base(null, strictMode) {
      // Set before deserializing so that a type present in the JSON overwrites this default rather
      // than being overwritten by it.
      _type = AxisType.Linear;

      // These null assignments repeat the C# default for reference and nullable fields; the
      // defaults that differ from a blank object are AxisType.Linear for type and TickMark.None
      // for groupGrid.
      _plots = null;
      _tooltip = null;
      _trackers = null;
      _title = null;

      _position = null;
      _overlappingLabels = null;
      _labels = null;

      // max and min are written straight to their fields here, so their validator is not run for
      // these starting nulls.
      _max = null;
      _min = null;
      _format = null;
      _scale = null;

      _percentage = null;
      _axisLine = null;
      _style = null;

      _textStyle = null;
      _hoverStyle = null;
      _labelStyle = null;
      _titleStyle = null;

      _majorUnit = null;
      _minorUnit = null;

      _dateMode = null;
      _majorTicks = null;
      _minorTicks = null;

      _majorTickSize = null;
      _minorTickSize = null;
      _majorTickStyle = null;
      _minorTickStyle = null;

      // Grids start off; since these fields are plain bools the deserializer can only switch them
      // to true or false, never to null.
      _majorGrid = false;
      _minorGrid = false;

      _majorGridStyle = null;
      _minorGridStyle = null;
      _lineStyle = null;

      _origin = null;
      _reversed = null;
      _labelAngle = null;

      _logBase = null;
      _labelAlignment = null;

      // The four size fields start null directly, skipping the pixel-percentage validator their
      // setters would run.
      _width = null;
      _height = null;
      _maxWidth = null;
      _maxHeight = null;

      _viewSize = null;
      _scrollbarVisible = null;
      // groupGrid's only non-null default among the tick-related fields.
      _groupGrid = TickMark.None;
      _groupGridStyle = null;

      _useActualMax = null;
      _useActualMin = null;
      _rules = null;
      _unitLabel = null;
      _plugins = null;
      // Padding starts at zero, not null, because the field is a plain double.
      _axisPadding = 0;

      _labelTemplate = null;

      _name = null;

      // Without an element nothing is parsed and the object keeps the defaults just assigned.
      if (option.HasValue) {
        // The deserializer receives this initialised instance and the element, with strictMode
        // passed through unchanged; the converter attributes on the properties are the
        // per-property configuration available to it.
        _AdvancedJsonDeserializer.deserialize(this, option, strictMode);
      }
    }
  }
}
