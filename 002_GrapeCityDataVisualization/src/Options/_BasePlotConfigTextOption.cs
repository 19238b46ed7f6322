/*
 * Adds position, placement, offset, width, angle and connecting-line settings for a plot text
 * label on top of the data label options inherited from _BaseDataLabelOption. Each setting is a
 * private field behind a public property whose attributes list the JSON converters and, for
 * maxWidth and angle, a validator that the setter also runs. The constructor resets the fields and
 * then reads an optional JSON element. _copyPlotConfigTextTo copies everything into another
 * instance, cloning only the connecting line style.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
  public abstract class _BasePlotConfigTextOption : _BaseDataLabelOption, IPlotConfigTextOption
  {
    private TextPosition? _position;
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(TextPosition))]
    [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(TextPosition))]
    public TextPosition? position
    {
      get
      {
        return _position;
      }
      set
      {
        if (_position != value)
        {
          _position = value;
        }
      }
    }

    /// <summary>
    /// placement and linePosition are non-nullable enums, so unlike position they declare no null
    /// converter and are never null; the constructor starts them at zero.
    /// </summary>
    private Placement _placement;
    [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Placement))]
    [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Placement))]
    public Placement placement
    {
      get
      {
        return _placement;
      }
      set
      {
        if (_placement != value)
        {
          _placement = value;
        }
      }
    }

    /// <summary>
    /// offset is a plain double with only a number converter, so it is never null and starts at 0.
    /// </summary>
    private double _offset;
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
    public double offset
    {
      get
      {
        return _offset;
      }
      set
      {
        if (_offset != value)
        {
          _offset = value;
        }
      }
    }

    private LinePosition _linePosition;
    [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(LinePosition))]
    [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(LinePosition))]
    public LinePosition linePosition
    {
      get
      {
        return _linePosition;
      }
      set
      {
        if (_linePosition != value)
        {
          _linePosition = value;
        }
      }
    }

    private double? _maxWidth;
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
    [Validator(typeof(_NumberOrNullValidator), true, 0)]
    public double? maxWidth
    {
      get
      {
        return _maxWidth;
      }
      set
      {
        // The setter keeps the validator's returned value; the first two arguments match the
        // Validator attribute above, and the remaining flags are passed as false.
        value = new _NumberOrNullValidator(true, 0, null, false, false, false, false).validate(value, nameof(maxWidth), this);
        if (_maxWidth != value)
        {
          _maxWidth = value;
        }
      }
    }

    private double? _angle;
    /// <summary>
    /// Three converters are declared here, a string-auto one beside the null and number converters,
    /// and the setter runs _PlotConfigTextAngleValidator on every assignment.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringAutoNumberConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
    [Validator(typeof(_PlotConfigTextAngleValidator), false)]
    public double? angle
    {
      get
      {
        return _angle;
      }
      set
      {
        value = new _PlotConfigTextAngleValidator(false).validate(value, nameof(angle), this);
        if (_angle != value)
        {
          _angle = value;
        }
      }
    }

    private IStyleOption _connectingLineStyle;
    /// <summary>
    /// A boolean style converter is declared alongside the null and object ones, so this style may
    /// be given in JSON as a boolean as well as an object.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonBooleanStyleOptionConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
    public IStyleOption connectingLineStyle
    {
      get
      {
        return _connectingLineStyle;
      }
      set
      {
        if (_connectingLineStyle != value)
        {
          _connectingLineStyle = value;
        }
      }
    }

    /// <summary>
    /// As in _BaseDataPointStyleOption, null goes to the base constructor so the resets below run
    /// before JsonOption.to fills in values, instead of wiping them afterwards.
    /// </summary>
    public _BasePlotConfigTextOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
    {
      _position = null;
      // Enum fields start at zero, which is the default value of an enum.
      _placement = 0;
      _offset = 0;
      _linePosition = 0;
      _maxWidth = null;
      _angle = null;
      _connectingLineStyle = null;
      if (option != null)
      {
        JsonOption.to(this, option, strictMode);
      }
    }

    /// <summary>
    /// Base data label members are copied through _copyDataLabelTo, then this class's fields are
    /// copied by value, except connectingLineStyle, which is cloned when non-null so the copy owns
    /// its own style object.
    /// </summary>
    protected void _copyPlotConfigTextTo(_BasePlotConfigTextOption other)
    {
      _copyDataLabelTo(other);
      other._position = _position;
      other._placement = _placement;
      other._offset = _offset;
      other._linePosition = _linePosition;
      other._maxWidth = _maxWidth;
      other._angle = _angle;
      other._connectingLineStyle = _connectingLineStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(_connectingLineStyle);
    }
  }
}
