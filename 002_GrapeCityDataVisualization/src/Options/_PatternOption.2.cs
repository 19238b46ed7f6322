/*
 * Represents a pattern color: a base color plus a list of styled paths, with
 * ColorOptionType.pattern as its type. A pattern cannot use another pattern as its color. clone
 * produces a copy in which the color and each path entry are cloned rather than shared.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
  public class _PatternOption : _Option, IPatternOption, ICloneable<IPatternOption>
  {
    public _PatternOption(JsonElement? option = null, bool? strictMode = null)
      : base(null, strictMode)
    {
      color = null;
      pattern = null;
      if (option != null)
        _setOption(option.Value, strictMode);
    }

    /// <summary>
    /// Hides the base type with a fixed value, and any assignment is dropped.
    /// </summary>
    public new ColorOptionType type
    {
      get { return ColorOptionType.pattern; }
      set { }
    }

    #region color
    private IColorOption _color;
    [ToDeserialize(
      typeof(_JsonStringColorOptionConverter),
      true,
      typeof(_JsonObjectColorOptionConverter),
      true,
      _JsonNullConverter.Single.Nullable
    )]
    public IColorOption color
    {
      get { return _color; }
      set 
      {
        if (this._color != value)
          this._color = value;
        // The check runs after the value is stored, so when a nested pattern is rejected with
        // OptionError, _color already holds it.
        if (this._color is _PatternOption)
          throw new OptionError(ErrorCode.pattern_color_in_pattern_not_support, value);
      }
    }
    #endregion

    #region pattern
    private List<IPathWithStyleOption> _pattern;
    [ToDeserialize(
      typeof(_JsonArrayOptionArrayConverter),
      true,
      "_PathWithStyleOption",
      typeof(_JsonObjectOptionArrayConverter),
      true,
      "_PathWithStyleOption",
      _JsonNullConverter.Single.Nullable
    )]
    public List<IPathWithStyleOption> pattern
    {
      get { return _pattern; }
      set { if (_pattern != value) _pattern = value; }
    }
    #endregion

    public IPatternOption clone()
    {
      var newOption = new _PatternOption(strictMode: _strictMode);
      newOption._setOption(option());
      newOption._color = _color == null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(_color);
      // Each entry is cloned through the path-with-style clone maker, and null entries stay null.
      // If _pattern is null, the copy keeps whatever _setOption left.
      if(_pattern != null)
      {
        var newPattern = new List<IPathWithStyleOption>();
        foreach( var p in _pattern)
        {
          newPattern.push(p == null ? null : _PathWithStyleOptionCloneMaker._pathWithStyleOptionCloneMaker._cloneOf(p));
        }
        newOption._pattern = newPattern;
      }
      return newOption;
    }
  }
}
