/*
 * Holds the per-data-point style settings of a chart option: background, symbol, line, alternate
 * and quadrangle styles, plus symbol shape, symbol size and border radius. Each setting lives in
 * one private field that is reached two ways: through a public property carrying JSON converter
 * and validator attributes, and through a plain _get/_set method pair that reads or writes the
 * field directly. The constructor clears every field and then fills them from an optional JSON
 * element. Derived classes call _copyDataPointStyleTo to build an independent copy whose nested
 * option objects are cloned rather than shared.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
  public abstract class _BaseDataPointStyleOption : _BaseStyleOption, IDataPointStyleOption, IInternalDataPointStyleOption
  {
    /// <summary>
    /// The attributes declare a null converter and an object style converter for this key; the same
    /// pair is repeated on the other IStyleOption properties below.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
    public IStyleOption backgroundStyle
    {
      get
      {
        return _backgroundStyle;
      }
      set
      {
        if (_backgroundStyle != value)
        {
          _backgroundStyle = value;
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
    public IStyleOption symbolStyle
    {
      get
      {
        return _symbolStyle;
      }
      set
      {
        if (_symbolStyle != value)
        {
          _symbolStyle = value;
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
    public string symbolShape
    {
      get
      {
        return _symbolShape;
      }
      set
      {
        if (_symbolShape != value)
        {
          _symbolShape = value;
        }
      }
    }

    /// <summary>
    /// The Validator attribute repeats the arguments that the setter passes to
    /// _NumberOrNullValidator, so the declared rule and the enforced rule match.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
    [Validator(typeof(_NumberOrNullValidator), false, 0, null, true)]
    public double? symbolSize
    {
      get
      {
        return _symbolSize;
      }
      set
      {
        // The setter stores whatever the validator returns, not the raw input, so the validator
        // decides the final value; _setSymbolSize further down skips this step.
        value = new _NumberOrNullValidator(false, 0, null, true, false, false, false).validate(value, nameof(symbolSize), this);
        if (_symbolSize != value)
        {
          _symbolSize = value;
        }
      }
    }

    /// <summary>
    /// Unlike the other properties, these converters pass false as their second argument and cover
    /// string, number, null and object input, with the object converter targeting
    /// _BorderRadiusOption.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonStringBorderRadiusOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonNumberBorderRadiusOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_BorderRadiusOption")]
    public IBorderRadiusOption borderRadius
    {
      get
      {
        return _borderRadius;
      }
      set
      {
        if (_borderRadius != value)
        {
          _borderRadius = value;
        }
      }
    }

    /// <summary>
    /// The object converter names _QuadrangleStyleOption as the type to build from the JSON object.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_QuadrangleStyleOption")]
    public IQuadrangleStyleOption quadrangleStyle
    {
      get
      {
        return _quadrangleStyle;
      }
      set
      {
        if (_quadrangleStyle != value)
        {
          _quadrangleStyle = value;
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
    public IStyleOption lineStyle
    {
      get
      {
        return _lineStyle;
      }
      set
      {
        if (_lineStyle != value)
        {
          _lineStyle = value;
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
    public IStyleOption altStyle
    {
      get
      {
        return _altStyle;
      }
      set
      {
        if (_altStyle != value)
        {
          _altStyle = value;
        }
      }
    }

    /// <summary>
    /// This backing field is shared by the backgroundStyle property and the _get/_set pair below;
    /// that pair, like every such pair in this class, bypasses the property setter.
    /// </summary>
    private IStyleOption _backgroundStyle;
    public IStyleOption _getBackgroundStyle()
    {
      return _backgroundStyle;
    }

    public void _setBackgroundStyle(IStyleOption value)
    {
      _backgroundStyle = value;
    }

    private IStyleOption _symbolStyle;
    public IStyleOption _getSymbolStyle()
    {
      return _symbolStyle;
    }

    public void _setSymbolStyle(IStyleOption value)
    {
      _symbolStyle = value;
    }

    private string _symbolShape;
    public string _getSymbolShape()
    {
      return _symbolShape;
    }

    public void _setSymbolShape(string value)
    {
      _symbolShape = value;
    }

    /// <summary>
    /// _setSymbolSize writes this field without the validator call that the symbolSize setter
    /// makes, so values set this way never pass through _NumberOrNullValidator.
    /// </summary>
    private double? _symbolSize;
    public double? _getSymbolSize()
    {
      return _symbolSize;
    }

    public void _setSymbolSize(double? value)
    {
      _symbolSize = value;
    }

    private IBorderRadiusOption _borderRadius;
    public IBorderRadiusOption _getBorderRadius()
    {
      return _borderRadius;
    }

    public void _setBorderRadius(IBorderRadiusOption value)
    {
      _borderRadius = value;
    }

    private IQuadrangleStyleOption _quadrangleStyle;
    public IQuadrangleStyleOption _getQuadrangleStyle()
    {
      return _quadrangleStyle;
    }

    public void _setQuadrangleStyle(IQuadrangleStyleOption value)
    {
      _quadrangleStyle = value;
    }

    private IStyleOption _lineStyle;
    public IStyleOption _getLineStyle()
    {
      return _lineStyle;
    }

    public void _setLineStyle(IStyleOption value)
    {
      _lineStyle = value;
    }

    private IStyleOption _altStyle;
    public IStyleOption _getAltStyle()
    {
      return _altStyle;
    }

    public void _setAltStyle(IStyleOption value)
    {
      _altStyle = value;
    }

    /// <summary>
    /// The base constructor gets null instead of option so that the JSON is applied only after this
    /// body has reset the fields; if the base applied it, the assignments below would run
    /// afterwards and wipe the values read from JSON.
    /// </summary>
    public _BaseDataPointStyleOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
    {
      _backgroundStyle = null;
      _symbolStyle = null;
      _symbolShape = null;
      _symbolSize = null;
      _borderRadius = null;
      _quadrangleStyle = null;
      _lineStyle = null;
      _altStyle = null;
      // With no option, every setting stays null.
      if (option != null)
      {
        JsonOption.to(this, option, strictMode);
      }
    }

    /// <summary>
    /// The base style members are copied first through _copyStyleTo, then this class's members are
    /// copied into other.
    /// </summary>
    protected void _copyDataPointStyleTo(_BaseDataPointStyleOption other)
    {
      _copyStyleTo(other);
      // Nested option objects are cloned through the clone makers, so the copy and this instance
      // do not share a style object; null stays null because _cloneOf is only called for non-null
      // values.
      other._backgroundStyle = _backgroundStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(_backgroundStyle);
      other._symbolStyle = _symbolStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(_symbolStyle);
      // The string and the nullable double are assigned directly, because neither is a mutable
      // object that the two instances could end up sharing.
      other._symbolShape = _symbolShape;
      other._symbolSize = _symbolSize;
      other._borderRadius = _borderRadius == null ? null : _BorderRadiusOptionCloneMaker._borderRadiusOptionCloneMaker._cloneOf(_borderRadius);
      other._quadrangleStyle = _quadrangleStyle == null ? null : _QuadrangleStyleOptionCloneMarker._quadrangleStyleOptionCloneMarker._cloneOf(_quadrangleStyle);
      other._lineStyle = _lineStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(_lineStyle);
      other._altStyle = _altStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(_altStyle);
    }
  }
}
