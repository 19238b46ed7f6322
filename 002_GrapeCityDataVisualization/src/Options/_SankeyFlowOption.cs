/*
 * Holds the flow settings of a Sankey plot: a base style, a palette, a color mode, and hover,
 * selected and unselected styles. The constructor first resets every field, the references to null
 * and colorMode to its enum default. It then applies the optional JSON element through
 * JsonOption.to, so values from JSON are not overwritten by the resets. Only the palette setter
 * runs a validator; the other setters store what they are given.
 */
using System.Text.Json;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
  public class _SankeyFlowOption : _Option, ISankeyFlowOption
  {
    private IDataPointStyleOption _style;
    private List<IPaletteItemOption> _palette;
    private SankeyColorMode _colorMode;
    private IDataPointStyleOption _hoverStyle;
    private ISelectionStyleOption _selectedStyle;
    private ISelectionStyleOption _unselectedStyle;

    /// <summary>
    /// The attribute names _DataPointStyleOption as the object converter's target, while the
    /// property itself accepts any IDataPointStyleOption.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_DataPointStyleOption")]
    public IDataPointStyleOption style {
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

    /// <summary>
    /// Each JSON kind the palette accepts has its own converter attribute: array, object, string,
    /// null, number and boolean.
    /// </summary>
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
        // Validation runs before the change check, so the stored list is what
        // _PaletteItemOptionsValidator returns, which need not be the list passed in. The false
        // argument matches the one on the Validator attribute.
        value = new _PaletteItemOptionsValidator(false).validate(value, "palette", this);
        if (this._palette != value)
        {
          this._palette = value;
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(SankeyColorMode))]
    [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(SankeyColorMode))]
    public SankeyColorMode colorMode
    {
      get
      {
        return this._colorMode;
      }
      set
      {
        if (this._colorMode != value)
        {
          this._colorMode = value;
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_DataPointStyleOption")]
    public IDataPointStyleOption hoverStyle {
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

    /// <summary>
    /// The selected and unselected styles share _SelectionStyleOption as their converter target but
    /// are stored independently.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_SelectionStyleOption")]
    public ISelectionStyleOption selectedStyle {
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
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_SelectionStyleOption")]
    public ISelectionStyleOption unselectedStyle {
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

    public _SankeyFlowOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
    {
      this._style = null;
      this._palette = null;
      // default gives the SankeyColorMode value whose underlying number is 0.
      this._colorMode = default;
      this._hoverStyle = null;
      this._selectedStyle = null;
      this._unselectedStyle = null;
      if (option != null)
      {
        JsonOption.to(this, option, strictMode);
      }
    }
  }
}
