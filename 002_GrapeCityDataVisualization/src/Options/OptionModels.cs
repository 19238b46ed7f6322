/*
 * Holds chart configuration options read from JSON: a radial gradient, a lower/upper field pair, a
 * value encoding over such a pair, rankflow layout sizes, and a plot config that carries a
 * rankflow option. Each constructor first sets field defaults and then, only when a JsonElement is
 * given, calls JsonOption.to to fill the object from it, so keys absent from the JSON keep those
 * defaults. The converter attributes on each property list the JSON shapes it accepts. Setters
 * store a value only when it differs from the current one, some after validating or normalizing
 * it.
 */
using System.Text.Json;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
#pragma warning disable 618

namespace GrapeCity.DataVisualization.Options
{
  /**
   * undocumented
   */
  public class _RadialGradientOption : _Option, IRadialGradientOption
  {
    /**
   * undocumented
   */
    public ColorOptionType type
    {
      get
      {
        // The kind is fixed, so the empty setter below discards any value assigned to it,
        // including one read from JSON.
        return ColorOptionType.Radial;
      }
      set
      {
      }
    }

    /// <summary>
    /// Set to FarthestCorner by the constructor, so a gradient whose JSON omits this key still gets
    /// that extent.
    /// </summary>
    private GradientExtentKeyword _extentKeyword;
    /**
   * undocumented
   */
    [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(GradientExtentKeyword))]
    [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(GradientExtentKeyword))]
    public GradientExtentKeyword extentKeyword
    {
      get
      {
        return _extentKeyword;
      }
      set
      {
        if (_extentKeyword != value)
        {
          _extentKeyword = value;
        }
      }
    }

    /// <summary>
    /// Stays null unless set; the converters accept a JSON array, null, or a single object for this
    /// list.
    /// </summary>
    private List<IColorStopOption> _colorStops;
    /**
   * undocumented
   */
    [_JsonDeserializerConverter(typeof(_JsonArrayColorStopOptionArrayConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectColorStopOptionArrayConverter), true)]
    public List<IColorStopOption> colorStops
    {
      get
      {
        return _colorStops;
      }
      set
      {
        // This compares list references, so assigning a different list with the same contents
        // still replaces the stored one.
        if (_colorStops != value)
        {
          _colorStops = value;
        }
      }
    }

    /**
   * undocumented
   */
    public _RadialGradientOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
    {
      {
        _colorStops = null;
        _position = null;
        // These defaults are written before the JSON is applied so that values present in the JSON
        // take precedence over them.
        _extentKeyword = GradientExtentKeyword.FarthestCorner;
        if (option != null)
        {
          JsonOption.to(this, option, strictMode);
        }
      }

    }

    private List<IGradientPositionOption> _position;
    /**
   * undocumented
   */
    [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_GradientPositionOption")]
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_GradientPositionOption")]
    [Validator(typeof(_GradientPositionsValidator), true)]
    public List<IGradientPositionOption> position
    {
      get
      {
        return _position;
      }
      set
      {
        // The validator runs before the equality check, so the stored list is the validated result
        // rather than the raw input; the cast requires validate to return a list or null.
        value = (List<IGradientPositionOption>)new _GradientPositionsValidator(true).validate(value, "position", this);
        if (_position != value)
        {
          _position = value;
        }
      }
    }

    /**
   * undocumented
   */
    public IRadialGradientOption clone()
    {
      // The copy is built with no JSON element, so nothing is parsed, and it keeps this object's
      // strictMode.
      _RadialGradientOption @object = new _RadialGradientOption(null, _strictMode);
      {
        // Private fields are assigned directly, so the copy bypasses the setters and the position
        // validator does not run again.
        @object._extentKeyword = _extentKeyword;
        @object._setOption(option());
        // A null list stays null in the copy; otherwise a new list is built so the copy never
        // shares this list object.
        if (_colorStops != null)
        {
          @object._colorStops = new List<IColorStopOption>();
          foreach (IColorStopOption colorStop in _colorStops)
          {
            // Each stop is cloned through the clone maker, and null entries stay null, so order
            // and count match; for example [a, null] becomes [clone of a, null].
            @object._colorStops.push(new IColorStopOption[] { colorStop != null ? _ColorStopOptionCloneMaker._colorStopOptionCloneMaker._cloneOf(colorStop) : null });
          }
        }
        if (_position != null)
        {
          @object._position = new List<IGradientPositionOption>();
          foreach (IGradientPositionOption gradientPosition in _position)
          {
            // Positions are copied the same way as stops: each non-null entry is cloned, and null
            // entries are kept in place.
            @object._position.push(new IGradientPositionOption[] { gradientPosition != null ? _GradientPositionOptionCloneMaker._gradientPositionOptionCloneMaker._cloneOf(gradientPosition) : null });
          }
        }
      }

      return @object;
    }

  }

  /**
   * undocumented
   */
  public class _RangeFieldOption : _Option, IRangeFieldOption
  {
    /// <summary>
    /// Both bounds start as null; JSON may give a string or null for each.
    /// </summary>
    private string _lower;
    /**
   * undocumented
   */
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
    public string lower
    {
      get
      {
        return _lower;
      }
      set
      {
        // String inequality compares contents, so assigning an equal string is a no-op.
        if (_lower != value)
        {
          _lower = value;
        }
      }
    }

    private string _upper;
    /**
   * undocumented
   */
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
    public string upper
    {
      get
      {
        return _upper;
      }
      set
      {
        if (_upper != value)
        {
          _upper = value;
        }
      }
    }

    /**
   * undocumented
   */
    public _RangeFieldOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
    {
      {
        _lower = null;
        _upper = null;
        if (option != null)
        {
          JsonOption.to(this, option, strictMode);
        }
      }

    }
  }

  /**
   * undocumented
   */
  public class _RangeFieldValueEncodingOption : _ValueEncodingOption, IRangeFieldValueEncodingOption
  {
    private IRangeFieldOption _field;
    /**
   * undocumented
   */
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_RangeFieldOption")]
    public IRangeFieldOption field
    {
      get
      {
        return _field;
      }
      set
      {
        // A field is kept only when both bounds are non-null. For example, a field with lower set
        // and upper null is stored and then immediately cleared back to null.
        if (_field != value)
        {
          _field = value;
          if (value != null)
          {
            if (((IRangeFieldOption)value).upper == null || ((IRangeFieldOption)value).lower == null)
            {
              _field = null;
            }
          }
        }
      }
    }

    private IRangeFieldOption _label;
    /**
   * undocumented
   */
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_RangeFieldOption")]
    public IRangeFieldOption label
    {
      get
      {
        return _label;
      }
      set
      {
        if (_label != value)
        {
          // A null assignment is replaced by an empty range option with both bounds null, so once
          // label has held a value it never reads back as null. If _label is already null,
          // assigning null fails the inequality check and leaves it null.
          if (value == null)
          {
            value = new _RangeFieldOption();
          }
          _label = value;
        }
      }
    }

    /// <summary>
    /// Null means no aggregate; JSON may give null, an enum name as a string, or an enum number.
    /// </summary>
    private Aggregate? _aggregate;
    /**
   * undocumented
   */
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Aggregate))]
    [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Aggregate))]
    public Aggregate? aggregate
    {
      get
      {
        return _aggregate;
      }
      set
      {
        if (_aggregate != value)
        {
          _aggregate = value;
        }
      }
    }

    /// <summary>
    /// Defaults to false; JSON must give a boolean.
    /// </summary>
    private bool _excludeNulls;
    /**
   * undocumented
   */
    [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
    public bool excludeNulls
    {
      get
      {
        return _excludeNulls;
      }
      set
      {
        if (_excludeNulls != value)
        {
          _excludeNulls = value;
        }
      }
    }

    private IFilterEncodingOption _filter;
    /**
   * undocumented
   */
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectFilterEncodingOptionConverter), true)]
    public IFilterEncodingOption filter
    {
      get
      {
        return _filter;
      }
      set
      {
        if (_filter != value)
        {
          _filter = value;
        }
      }
    }

    /**
   * undocumented
   */
    public _RangeFieldValueEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
    {
      {
        // The constructor writes the backing fields directly, so label starts as null here rather
        // than as the empty range option its setter would create.
        _field = null;
        _label = null;
        _aggregate = null;
        _excludeNulls = false;
        _filter = null;
        if (option != null)
        {
          JsonOption.to(this, option, strictMode);
        }
      }

    }
  }

  /**
   * undocumented
   */
  public class _RankflowOption : _Option, IRankflowOption
  {
    /// <summary>
    /// Width and height are optional numbers; null is accepted in JSON.
    /// </summary>
    private double? _width;
    /**
   * undocumented
   */
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
    [Validator(typeof(_NumberOrNullValidator), true, 0)]
    public double? width
    {
      get
      {
        return _width;
      }
      set
      {
        // The stored value is whatever the validator returns, so the nullable cast requires it to
        // return a double or null.
        value = (double?)new _NumberOrNullValidator(true, 0).validate(value, "width", this);
        if (_width != value)
        {
          _width = value;
        }
      }
    }

    private double? _height;
    /**
   * undocumented
   */
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
    [Validator(typeof(_NumberOrNullValidator), true, 0)]
    public double? height
    {
      get
      {
        return _height;
      }
      set
      {
        // Validated the same way as width before the comparison.
        value = (double?)new _NumberOrNullValidator(true, 0).validate(value, "height", this);
        if (_height != value)
        {
          _height = value;
        }
      }
    }

    /// <summary>
    /// Unlike width and height, the three spacing values have no validator, so the setter stores
    /// any number or null unchanged.
    /// </summary>
    private double? _rowSpace;
    /**
   * undocumented
   */
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
    public double? rowSpace
    {
      get
      {
        return _rowSpace;
      }
      set
      {
        if (_rowSpace != value)
        {
          _rowSpace = value;
        }
      }
    }

    private double? _columnSpace;
    /**
   * undocumented
   */
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
    public double? columnSpace
    {
      get
      {
        return _columnSpace;
      }
      set
      {
        if (_columnSpace != value)
        {
          _columnSpace = value;
        }
      }
    }

    private double? _separationSpace;
    /**
   * undocumented
   */
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
    public double? separationSpace
    {
      get
      {
        return _separationSpace;
      }
      set
      {
        if (_separationSpace != value)
        {
          _separationSpace = value;
        }
      }
    }

    /**
   * undocumented
   */
    public _RankflowOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
    {
      {
        // All five sizes start as null, so a rankflow built without JSON has none of them set.
        _width = null;
        _height = null;
        _rowSpace = null;
        _columnSpace = null;
        _separationSpace = null;
        if (option != null)
        {
          JsonOption.to(this, option, strictMode);
        }
      }

    }
  }

  /**
   * undocumented
   */
  public class _RankflowPlotConfigOption : _PlotConfigOption, IRankflowPlotConfigOption
  {
    /// <summary>
    /// Starts as null; JSON may give an object, which is converted as a _RankflowOption, or null.
    /// </summary>
    private IRankflowOption _rankflow;
    /**
   * undocumented
   */
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_RankflowOption")]
    public IRankflowOption rankflow
    {
      get
      {
        return _rankflow;
      }
      set
      {
        if (_rankflow != value)
        {
          _rankflow = value;
        }
      }
    }

    /**
   * undocumented
   */
    public _RankflowPlotConfigOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
    {
      {
        _rankflow = null;
        if (option != null)
        {
          JsonOption.to(this, option, strictMode);
        }
      }

    }

    /**
   * undocumented
   */
    public override IQueryInterface queryInterface(string name)
    {
      // The match is an exact, case-sensitive string comparison. Any other name, including a base
      // interface's name, is passed to the base class's queryInterface.
      if (name == "IRankflowPlotConfigOption")
      {
        return this;
      }
      return base.queryInterface(name);
    }
  }
}
