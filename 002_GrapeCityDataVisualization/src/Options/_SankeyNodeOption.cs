/*
 * Holds node settings for a Sankey plot: style, palette, and hover, selected and unselected
 * styles, plus nodeGap, padAngle, width and a border radius. The constructor resets all nine
 * fields to null before applying the optional JSON element with JsonOption.to, so JSON values
 * survive. The palette, padAngle and width setters run a validator on the incoming value and store
 * its result; the other setters store the value as given. Here the styles are plain IStyleOption
 * values built by _JsonObjectStyleOptionConverter.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
  public class _SankeyNodeOption : _Option, ISankeyNodeOption
  {
    private IStyleOption _style;
    private List<IPaletteItemOption> _palette;
    private IStyleOption _hoverStyle;
    private IStyleOption _selectedStyle;
    private IStyleOption _unselectedStyle;
    /// <summary>
    /// The numeric fields are nullable doubles, so they can hold null, which is also their starting
    /// value.
    /// </summary>
    private double? _nodeGap;
    private double? _padAngle;
    private double? _width;
    private IBorderRadiusOption _borderRadius;

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), false)]
    public IStyleOption style {
      get
      {
        return this._style;
      }
      set
      {
        if (this._style != value)
        {
          this._style = value;
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonArrayPaletteItemOptionArrayConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectPaletteItemOptionArrayConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringPaletteItemOptionArrayConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberPaletteItemOptionArrayConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonBooleanPaletteItemOptionArrayConverter), true)]
    [Validator(typeof(_PaletteItemOptionsValidator), false)]
    public List<IPaletteItemOption> palette {
      get
      {
        return this._palette;
      }
      set
      {
        // As in the flow option, the validator's result replaces the incoming list before the
        // change check.
        value = new _PaletteItemOptionsValidator(false).validate(value, "palette", this);
        if (this._palette != value)
        {
          this._palette = value;
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), false)]
    public IStyleOption hoverStyle {
      get
      {
        return this._hoverStyle;
      }
      set
      {
        if (this._hoverStyle != value)
        {
          this._hoverStyle = value;
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), false)]
    public IStyleOption selectedStyle {
      get
      {
        return this._selectedStyle;
      }
      set
      {
        if (this._selectedStyle != value)
        {
          this._selectedStyle = value;
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), false)]
    public IStyleOption unselectedStyle {
      get
      {
        return this._unselectedStyle;
      }
      set
      {
        if (this._unselectedStyle != value)
        {
          this._unselectedStyle = value;
        }
      }
    }

    /// <summary>
    /// nodeGap has no validator, so any number or null is stored as given.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
    public double? nodeGap
    {
      get
      {
        return this._nodeGap;
      }
      set
      {
        // Comparison of nullable doubles is lifted: null equals null, and null never equals a
        // number.
        if (this._nodeGap != value)
        {
          this._nodeGap = value;
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
    [Validator(typeof(_NumberOrNullValidator), true, 0, null, true)]
    public double? padAngle
    {
      get
      {
        return this._padAngle;
      }
      set
      {
        // The validator gets the same first four arguments as the Validator attribute, true, 0,
        // null and true, plus three false flags. The stored value is its result, not the raw
        // input.
        value = new _NumberOrNullValidator(true, 0, null, true, false, false, false).validate(value, "padAngle", this);
        if (this._padAngle != value)
        {
          this._padAngle = value;
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
    [Validator(typeof(_SankeyNodeWidthValidator), true)]
    public double? width
    {
      get
      {
        return this._width;
      }
      set
      {
        // Width uses its own _SankeyNodeWidthValidator, built with the same true flag as its
        // attribute, and stores whatever that returns.
        value = new _SankeyNodeWidthValidator(true).validate(value, "width", this);
        if (this._width != value)
        {
          this._width = value;
        }
      }
    }

    /// <summary>
    /// A border radius can come from a JSON string, number or object, each with its own converter.
    /// The object converter targets _BorderRadiusOption.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonStringBorderRadiusOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonNumberBorderRadiusOptionConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_BorderRadiusOption")]
    public IBorderRadiusOption borderRadius {
      get
      {
        return this._borderRadius;
      }
      set
      {
        if (this._borderRadius != value)
        {
          this._borderRadius = value;
        }
      }
    }

    public _SankeyNodeOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
    {
      this._style = null;
      this._palette = null;
      this._hoverStyle = null;
      this._selectedStyle = null;
      this._unselectedStyle = null;
      this._nodeGap = null;
      this._padAngle = null;
      this._width = null;
      this._borderRadius = null;
      if (option != null)
      {
        JsonOption.to(this, option, strictMode);
      }
    }
  }
}
