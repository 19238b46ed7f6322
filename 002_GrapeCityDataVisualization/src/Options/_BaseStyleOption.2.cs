/*
 * Stores the style of a chart item: fill and stroke colors, their opacities, stroke width and dash
 * pattern. The public properties run a validator on each assignment and store the validator's
 * result. The _get/_set pairs read and write the same backing fields with no validation. The
 * constructor fills the fields from an optional JSON element. _copyStyleTo writes all six values
 * into another instance, passing colors through a clone helper instead of assigning the same
 * reference.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
  /// <summary>
  /// Defines the style settings of a data item or an auxiliary line.
  /// </summary>
  public abstract class _BaseStyleOption : _Option, IStyleOption, IOption, IInternalStyleOption
  {
    private double? _fillOpacity;

    /// <summary>
    /// Controls the transparency of a fill, and the value range is from 0 to 1.
    /// Its default is 1, meaning no transparency.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { (object) true })]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] { (object) true })]
    [Validator(typeof(_NumberOrNullValidator), new object[] { (object) false, (object) 0, (object) 1, (object) true })]
    public double? fillOpacity
    {
      get => _fillOpacity;
      set
      {
        // The validator gets a lower bound of 0 and an upper bound of 1. What validate returns,
        // not the raw input, becomes the stored value.
        _NumberOrNullValidator orNullValidator = new _NumberOrNullValidator(false, 0.0, 1.0, true, false, false, false);
        value = orNullValidator.validate(value, "fillOpacity", this);
        // Nullable comparison treats two nulls as equal, so assigning null over null, or 0.5 over
        // 0.5, writes nothing.
        if (this._fillOpacity != value)
          this._fillOpacity = value;
      }
    }

    private double? _strokeOpacity;

    /// <summary>
    /// Controls the transparency of a stroke, and the value range is from 0 to 1.
    /// Its default is 1, meaning no transparency.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { (object) true })]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] { (object) true })]
    [Validator(typeof(_NumberOrNullValidator), new object[] { (object) false, (object) 0, (object) 1, (object) true })]
    public double? strokeOpacity
    {
      get => _strokeOpacity;
      set
      {
        // Same 0 to 1 bounds as fillOpacity, applied to the stroke's transparency.
        _NumberOrNullValidator orNullValidator = new _NumberOrNullValidator(false, 0.0, 1.0, true, false, false, false);
        value = orNullValidator.validate(value, "strokeOpacity", this);
        if (this._strokeOpacity != value)
          this._strokeOpacity = value;
      }
    }

    private IColorOption _stroke;

    /// <summary>Specifies the color of the stroke.</summary>
    /// <remarks>A null value in the object corresponds to an automatic setting.</remarks>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { (object) true })]
    [_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), new object[] { (object) true })]
    [_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), new object[] { (object) true })]
    public virtual IColorOption stroke
    {
      get => _stroke;
      set
      {
        // This is a reference check. The write is skipped only when the same non-null instance is
        // assigned again, so an equal but separate color object still replaces the current one.
        if (this._stroke != null && (object) this._stroke == (object) value)
          return;
        this._stroke = value;
      }
    }

    private double? _strokeWidth;

    /// <summary>
    /// Controls the stroke's thickness.
    /// The default will be determined based on the data and stroke colors.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { (object) true })]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] { (object) true })]
    [Validator(typeof(_NumberOrNullValidator), new object[] { (object) false, (object) 0, (object) null, (object) true })]
    public double? strokeWidth
    {
      get => _strokeWidth;
      set
      {
        // The upper bound is left empty, so only the lower bound of 0 is passed for stroke width.
        _NumberOrNullValidator orNullValidator = new _NumberOrNullValidator(false, 0.0, new double?(), true, false, false, false);
        value = orNullValidator.validate(value, "strokeWidth", this);
        // Unlike the opacity setters, a null current value is always overwritten. The skip happens
        // only when a width is already set and equals the validated value.
        if (this._strokeWidth.HasValue && this._strokeWidth == value)
          return;
        this._strokeWidth = value;
      }
    }

    private string _strokeDasharray;

    /// <summary>Specifies the pattern of dashes and gaps used to stroke the item.</summary>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { (object) true })]
    [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { (object) true })]
    [Validator(typeof(_StrokeDasharrayValidator), new object[] { (object) false })]
    public string strokeDasharray
    {
      get => _strokeDasharray;
      set
      {
        _StrokeDasharrayValidator dasharrayValidator = new _StrokeDasharrayValidator(false);
        // The validated string s is what gets compared and stored, not the raw value.
        string s = dasharrayValidator.validate(value, "strokeDasharray", this);
        // String equality compares content, so the same dash pattern given as a new string object
        // is not rewritten.
        if (this._strokeDasharray == s)
          return;
        this._strokeDasharray = s;
      }
    }

    private IColorOption _fill;

    /// <summary>Specifies the color of the fill.</summary>
    /// <remarks>A null value in the object corresponds to an automatic setting.</remarks>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { (object) true })]
    [_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), new object[] { (object) true })]
    [_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), new object[] { (object) true })]
    public virtual IColorOption fill
    {
      get => _fill;
      set
      {
        // Same reference-only check as stroke: null is always written, and a different instance
        // always replaces the current fill.
        if (this._fill != null && (object) this._fill == (object) value)
          return;
        this._fill = value;
      }
    }

    /// <summary>
    /// These accessor pairs bypass the validators and the change checks. Callers using them must
    /// keep opacities within 0 to 1 and widths at or above 0 themselves.
    /// </summary>
    public double? _getFillOpacity() => _fillOpacity;

    public void _setFillOpacity(double? value) => _fillOpacity = value;

    public double? _getStrokeOpacity() => _strokeOpacity;

    public void _setStrokeOpacity(double? value) => _strokeOpacity = value;

    public IColorOption _getStroke() => _stroke;

    public void _setStroke(IColorOption value) => _stroke = value;

    public double? _getStrokeWidth() => _strokeWidth;

    public void _setStrokeWidth(double? value) => _strokeWidth = value;

    public string _getStrokeDasharray() => _strokeDasharray;

    public void _setStrokeDasharray(string value) => _strokeDasharray = value;

    public IColorOption _getFill() => _fill;

    public void _setFill(IColorOption value) => _fill = value;

    /// <summary>
    /// The base class receives an empty JSON element, so it does not read option. Only this
    /// constructor applies it, after clearing the fields.
    /// </summary>
    public _BaseStyleOption(JsonElement? option = null, bool? strictMode = null)
      : base(new JsonElement?(), strictMode)
    {
      this._fillOpacity = new double?();
      // Without an element, all fields keep their default null and nothing is parsed.
      if (option.HasValue)
      {
        this._strokeOpacity = new double?();
        this._strokeWidth = new double?();
        this._strokeDasharray = (string) null;
        this._stroke = (IColorOption) null;
        this._fill = (IColorOption) null;
        // Hands the element and the strict-mode flag to JsonOption.to, which fills this instance
        // from the JSON.
        JsonOption.to(this, option, strictMode);
      }
    }

    /// <summary>
    /// Writes straight into other's backing fields, skipping its setters and validators. Every
    /// field of other is overwritten, including with null when this instance has no value.
    /// </summary>
    protected void _copyStyleTo(_BaseStyleOption other)
    {
      other._fillOpacity = this._fillOpacity;
      other._strokeOpacity = this._strokeOpacity;
      _BaseStyleOption strokeTarget = other;
      IColorOption colorOption1;
      // A null stroke stays null. Otherwise the copy comes from _cloneOf rather than from sharing
      // this instance's reference.
      if (this._stroke == null)
      {
        colorOption1 = (IColorOption) null;
      }
      else
      {
        _ColorOptionCloneMarker cloneMarker = _ColorOptionCloneMarker._colorOptionCloneMarker;
        colorOption1 = cloneMarker._cloneOf(this._stroke);
      }
      strokeTarget._stroke = colorOption1;
      // Width and dash pattern are copied as they are. Strings are immutable, so sharing the
      // reference is enough.
      other._strokeWidth = this._strokeWidth;
      other._strokeDasharray = this._strokeDasharray;
      _BaseStyleOption fillTarget = other;
      IColorOption colorOption2;
      // The fill color follows the same null-or-clone rule as the stroke.
      if (this._fill == null)
      {
        colorOption2 = (IColorOption) null;
      }
      else
      {
        _ColorOptionCloneMarker cloneMarker = _ColorOptionCloneMarker._colorOptionCloneMarker;
        colorOption2 = cloneMarker._cloneOf(this._fill);
      }
      fillTarget._fill = colorOption2;
    }
  }
}
