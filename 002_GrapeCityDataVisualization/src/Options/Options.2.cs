/*
 * Defines chart option classes for value scales, waterfall connectors, the weighted moving average
 * trendline, zoom buttons and zoom configuration, each holding its settings in private fields
 * behind get/set properties. Every constructor passes no JSON element to its base and sets its own
 * defaults first. Only when an element is given does it call the inherited __apply with that
 * element and strictMode, so applied values land after the defaults instead of being reset by
 * them. The attributes on each property list the JSON converters used for it. The two numeric
 * properties also carry a validator whose bounds their setters enforce in code.
 */
namespace GrapeCity.DataVisualization.Options
{
  using System;
  using GrapeCity.DataVisualization.Chart;
  using System.Text.Json;

  /// <summary>
  /// Holds one optional scale type, which stays null until it is assigned or applied from JSON.
  /// </summary>
  public class _ValueScaleOption : _Option, IValueScaleOption
  {
    private System.Nullable<ValueScaleType> _scaleType;

    /// <summary>
    /// The scale type can be read from JSON null, a string or a number, with both enum converters
    /// bound to ValueScaleType.
    /// </summary>
    [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), true, typeof(ValueScaleType))]
    [_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), true, typeof(ValueScaleType))]
    public System.Nullable<ValueScaleType> type
    {
      get
      {
        return this._scaleType;
      }
      set
      {
        if (this._scaleType != value)
        {
          this._scaleType = value;
        }
      }
    }

    /// <summary>
    /// The base gets a default element, so it applies nothing itself; this constructor resets
    /// _scaleType and only then applies option.
    /// </summary>
    public _ValueScaleOption(System.Nullable<JsonElement> option = default(System.Nullable<System.Text.Json.JsonElement>), System.Nullable<bool> strictMode = default(System.Nullable<bool>))
      : base(default(System.Nullable<System.Text.Json.JsonElement>), strictMode)
    {
      this._scaleType = default(System.Nullable<ValueScaleType>);
      // ed is 0 only when option has a value; with a null option, __apply is skipped and type
      // reads null.
      int ed;
      if (option.HasValue)
        ed = 0;
      else
        ed = 1;
      if (ed == 0)
      {
        this.__apply(option, strictMode);
      }
    }
  }

  /// <summary>
  /// A connector-line overlay whose type tag is fixed by its constructor, plus an optional
  /// connector line style.
  /// </summary>
  public class _WaterfallConnectLineOverlayOption : _OverlayOption, IWaterfallConnectLineOverlayOption, IOverlayOption
  {
    private IStyleOption _connectorLineStyle;

    [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverterAttribute(typeof(_JsonStringConverter), true)]
    public override string type
    {
      get
      {
        return this.__type;
      }
      // The setter discards its argument, so type always returns whatever the constructor stored
      // in __type, whoever assigns it later.
      set
      {
      }
    }

    /// <summary>
    /// The connector line style may come from JSON null or an object read by the style option
    /// converter.
    /// </summary>
    [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverterAttribute(typeof(_JsonObjectStyleOptionConverter), true)]
    public IStyleOption connectorLineStyle
    {
      get
      {
        return this._connectorLineStyle;
      }
      set
      {
        if (this._connectorLineStyle != (value))
        {
          this._connectorLineStyle = value;
        }
      }
    }

    public _WaterfallConnectLineOverlayOption(System.Nullable<JsonElement> option = default(System.Nullable<System.Text.Json.JsonElement>), System.Nullable<bool> strictMode = default(System.Nullable<bool>))
      : base(default(System.Nullable<System.Text.Json.JsonElement>), strictMode)
    {
      // __type is set only here, because the type setter ignores assignments; it is in place
      // before __apply runs.
      this.__type = dt.j("", 62645);
      this._connectorLineStyle = null;
      // As in the other constructors, ed is 0 only for a supplied element, which is the only case
      // where __apply is called.
      int ed;
      if (option.HasValue)
        ed = 0;
      else
        ed = 1;
      if (ed == 0)
      {
        this.__apply(option, strictMode);
      }
    }
  }

  /// <summary>
  /// Waterfall settings: connector lines start off and the connector style starts null, until
  /// assigned or applied from JSON.
  /// </summary>
  public class _WaterfallOption : _Option, IWaterfallOption
  {
    private bool _connectorLines;

    private IStyleOption _connectorLineStyle;

    /// <summary>
    /// connectorLines is read only through the boolean converter and has no null converter,
    /// matching its non-nullable bool type.
    /// </summary>
    [_JsonDeserializerConverterAttribute(typeof(_JsonBooleanConverter), true)]
    public bool connectorLines
    {
      get
      {
        return this._connectorLines;
      }
      set
      {
        if (this._connectorLines != value)
        {
          this._connectorLines = value;
        }
      }
    }

    [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverterAttribute(typeof(_JsonObjectStyleOptionConverter), true)]
    public IStyleOption connectorLineStyle
    {
      get
      {
        return this._connectorLineStyle;
      }
      set
      {
        if (this._connectorLineStyle != (value))
        {
          this._connectorLineStyle = value;
        }
      }
    }

    public _WaterfallOption(System.Nullable<JsonElement> option = default(System.Nullable<System.Text.Json.JsonElement>), System.Nullable<bool> strictMode = default(System.Nullable<bool>))
      : base(default(System.Nullable<System.Text.Json.JsonElement>), strictMode)
    {
      // These defaults are stored before __apply, so JSON values replace them rather than the
      // reverse.
      this._connectorLines = false;
      this._connectorLineStyle = null;
      int ed;
      if (option.HasValue)
        ed = 0;
      else
        ed = 1;
      if (ed == 0)
      {
        this.__apply(option, strictMode);
      }
    }
  }

  /// <summary>
  /// A trendline overlay with a fixed type tag and an optional period that must be at least 2.
  /// </summary>
  public class _WeightedMovingAverageTrendlineOverlayOption : _TrendlineOverlayOption, IWeightedMovingAverageTrendlineOverlayOption
  {
    private System.Nullable<double> _period;

    [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverterAttribute(typeof(_JsonStringConverter), true)]
    public override string type
    {
      get
      {
        return this.__type;
      }
      set
      {
      }
    }

    /// <summary>
    /// The validator attribute repeats the bounds used in the setter, minimum 2 and no maximum, and
    /// JSON reads the period through the integer converter although the field is a nullable double.
    /// </summary>
    [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverterAttribute(typeof(_JsonIntegerConverter), true)]
    [Validator(typeof(_NumberOrNullValidator), true, 2, null, false, true)]
    public System.Nullable<double> period
    {
      get
      {
        return this._period;
      }
      set
      {
        // The setter builds a validator with minimum 2.0 and no maximum, and stores the value
        // validate returns rather than the raw argument; for example 5 meets the minimum while 1
        // falls below it.
        System.Nullable<double> minimum = new System.Nullable<double>(2.0);
        System.Nullable<double> maximum = default(System.Nullable<double>);
        value = (new _NumberOrNullValidator(true, minimum, maximum, false, true, false, false)).validate(value, dt.j("", 60947), this);
        if (this._period != value)
        {
          this._period = value;
        }
      }
    }

    public _WeightedMovingAverageTrendlineOverlayOption(System.Nullable<JsonElement> option = default(System.Nullable<System.Text.Json.JsonElement>), System.Nullable<bool> strictMode = default(System.Nullable<bool>))
      : base(default(System.Nullable<System.Text.Json.JsonElement>), strictMode)
    {
      // As with the connector overlay, the type tag is set here because the type setter discards
      // assignments.
      this.__type = dt.j("", 60093);
      // period starts null, so an element without a period leaves it null after __apply.
      this._period = default(System.Nullable<double>);
      int ed;
      if (option.HasValue)
        ed = 0;
      else
        ed = 1;
      if (ed == 0)
      {
        this.__apply(option, strictMode);
      }
    }
  }

  /// <summary>
  /// Zoom button settings: alignment, orientation, which buttons show, spacing, margin and button
  /// style.
  /// </summary>
  public class _ZoomButtonOption : _Option, IZoomButtonOption
  {
    private HAlign _hAlign;

    private VAlign _vAlign;

    private IButtonStyleOption _style;

    private bool _showButtons;

    private bool _showZoomInButton;

    private bool _showZoomOutButton;

    private bool _showZoomResetButton;

    private IMarginOption _margin;

    private System.Nullable<double> _space;

    private Orientation _orientation;

    /// <summary>
    /// Orientation accepts a string or a number from JSON and has no null converter, since the
    /// field is a non-nullable enum.
    /// </summary>
    [_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), true, typeof(Orientation))]
    [_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), true, typeof(Orientation))]
    public Orientation orientation
    {
      get
      {
        return this._orientation;
      }
      set
      {
        if (this._orientation != value)
        {
          this._orientation = value;
        }
      }
    }

    /// <summary>
    /// space may be null; the attribute and the setter both give it a minimum of 0 and no maximum.
    /// </summary>
    [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverterAttribute(typeof(_JsonNumberConverter), true)]
    [Validator(typeof(_NumberOrNullValidator), true, 0)]
    public System.Nullable<double> space
    {
      get
      {
        return this._space;
      }
      set
      {
        // Same check as period but with minimum 0.0; for example 0 and 8 meet the minimum while -1
        // falls below it, and the validated result is what gets compared and stored.
        System.Nullable<double> minimum = new System.Nullable<double>(0.0);
        System.Nullable<double> maximum = default(System.Nullable<double>);
        value = (new _NumberOrNullValidator(true, minimum, maximum, false, false, false, false)).validate(value, dt.j("", 63343), this);
        if (this._space != value)
        {
          this._space = value;
        }
      }
    }

    /// <summary>
    /// margin may come from JSON null, a string, a number, or an object built as _MarginOption,
    /// each through its own converter.
    /// </summary>
    [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverterAttribute(typeof(_JsonStringMarginOptionConverter), false)]
    [_JsonDeserializerConverterAttribute(typeof(_JsonNumberMarginOptionConverter), false)]
    [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_MarginOption", true)]
    public IMarginOption margin
    {
      get
      {
        return this._margin;
      }
      set
      {
        if (this._margin != (value))
        {
          this._margin = value;
        }
      }
    }

    [_JsonDeserializerConverterAttribute(typeof(_JsonBooleanConverter), true)]
    public bool showZoomResetButton
    {
      get
      {
        return this._showZoomResetButton;
      }
      set
      {
        if (this._showZoomResetButton != value)
        {
          this._showZoomResetButton = value;
        }
      }
    }

    [_JsonDeserializerConverterAttribute(typeof(_JsonBooleanConverter), true)]
    public bool showZoomOutButton
    {
      get
      {
        return this._showZoomOutButton;
      }
      set
      {
        if (this._showZoomOutButton != value)
        {
          this._showZoomOutButton = value;
        }
      }
    }

    [_JsonDeserializerConverterAttribute(typeof(_JsonBooleanConverter), true)]
    public bool showZoomInButton
    {
      get
      {
        return this._showZoomInButton;
      }
      set
      {
        if (this._showZoomInButton != value)
        {
          this._showZoomInButton = value;
        }
      }
    }

    [_JsonDeserializerConverterAttribute(typeof(_JsonBooleanConverter), true)]
    public bool showButtons
    {
      get
      {
        return this._showButtons;
      }
      set
      {
        if (this._showButtons != value)
        {
          this._showButtons = value;
        }
      }
    }

    [_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), true, typeof(HAlign))]
    [_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), true, typeof(HAlign))]
    public HAlign hAlign
    {
      get
      {
        return this._hAlign;
      }
      set
      {
        if (this._hAlign != value)
        {
          this._hAlign = value;
        }
      }
    }

    [_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), true, typeof(VAlign))]
    [_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), true, typeof(VAlign))]
    public VAlign vAlign
    {
      get
      {
        return this._vAlign;
      }
      set
      {
        if (this._vAlign != value)
        {
          this._vAlign = value;
        }
      }
    }

    /// <summary>
    /// style may be JSON null or an object built as _ButtonStyleOption.
    /// </summary>
    [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), true, "_ButtonStyleOption")]
    public IButtonStyleOption style
    {
      get
      {
        return this._style;
      }
      set
      {
        if (this._style != (value))
        {
          this._style = value;
        }
      }
    }

    public _ZoomButtonOption(System.Nullable<JsonElement> option = default(System.Nullable<System.Text.Json.JsonElement>), System.Nullable<bool> strictMode = default(System.Nullable<bool>))
      : base(default(System.Nullable<System.Text.Json.JsonElement>), strictMode)
    {
      // Defaults show every button, stack them vertically at the bottom right, and leave space,
      // margin and style null; __apply runs after these, so JSON values replace them.
      this._space = default(System.Nullable<double>);
      this._showZoomInButton = true;
      this._orientation = Orientation.Vertical;
      this._hAlign = HAlign.Right;
      this._margin = null;
      this._showButtons = true;
      this._vAlign = VAlign.Bottom;
      this._showZoomResetButton = true;
      this._showZoomOutButton = true;
      this._style = null;
      // Unlike the classes above, the element check is a direct if, with the same effect: __apply
      // runs only for a supplied element.
      if (option.HasValue)
      {
        this.__apply(option, strictMode);
      }
    }
  }

  /// <summary>
  /// Zoom configuration: a zoom mode string, two mouse interaction flags and a nested zoom button
  /// option.
  /// </summary>
  public class _ZoomConfigOption : _Option, IZoomConfigOption
  {
    private string _zoomMode;

    private System.Nullable<bool> _enableMouseWheel;

    private System.Nullable<bool> _enableMouseDoubleClick;

    private IZoomButtonOption _zoomButtons;

    [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverterAttribute(typeof(_JsonStringConverter), true)]
    public string zoomMode
    {
      get
      {
        return this._zoomMode;
      }
      set
      {
        // @do is 0 only when value differs from the stored string, so the field is written only on
        // a change.
        int @do;
        if (this._zoomMode != value)
          @do = 0;
        else
          @do = 1;
        if (@do == 0)
        {
          this._zoomMode = value;
        }
      }
    }

    /// <summary>
    /// zoomButtons is a nested option deserialized as _ZoomButtonOption from an object, or null; it
    /// stays null until set or applied.
    /// </summary>
    [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_ZoomButtonOption")]
    public IZoomButtonOption zoomButtons
    {
      get
      {
        return this._zoomButtons;
      }
      set
      {
        if (this._zoomButtons != (value))
        {
          this._zoomButtons = value;
        }
      }
    }

    [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverterAttribute(typeof(_JsonBooleanConverter), true)]
    public System.Nullable<bool> enableMouseDoubleClick
    {
      get
      {
        // A stored null reads as true, so this getter never returns null; for example, assigning
        // false reads back false, and assigning null reads true again.
        if (!this._enableMouseDoubleClick.HasValue)
        return new bool?(true);
        return this._enableMouseDoubleClick;
      }
      set
      {
        if (this._enableMouseDoubleClick != value)
        {
          this._enableMouseDoubleClick = value;
        }
      }
    }

    [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverterAttribute(typeof(_JsonBooleanConverter), true)]
    public System.Nullable<bool> enableMouseWheel
    {
      get
      {
        // Same rule as enableMouseDoubleClick: an unset or null value reads as true, so the wheel
        // counts as enabled by default.
        if (!this._enableMouseWheel.HasValue)
        return new bool?(true);
        return this._enableMouseWheel;
      }
      set
      {
        if (this._enableMouseWheel != value)
        {
          this._enableMouseWheel = value;
        }
      }
    }

    public _ZoomConfigOption(System.Nullable<JsonElement> option = default(System.Nullable<System.Text.Json.JsonElement>), System.Nullable<bool> strictMode = default(System.Nullable<bool>))
      : base(default(System.Nullable<System.Text.Json.JsonElement>), strictMode)
    {
      // Both mouse flags start null, which their getters report as true; zoomMode and zoomButtons
      // start null until __apply or a caller sets them.
      this._enableMouseWheel = default(System.Nullable<bool>);
      this._zoomMode = null;
      this._enableMouseDoubleClick = default(System.Nullable<bool>);
      this._zoomButtons = null;
      if (option.HasValue)
      {
        this.__apply(option, strictMode);
      }
    }
  }

}
