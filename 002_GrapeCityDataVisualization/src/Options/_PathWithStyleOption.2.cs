/*
 * Pairs a content string with an optional style object, the entry type a pattern's path list
 * holds, and can produce a copy of itself. Both fields start as null. Style and content each pass
 * through their own validator when set.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
  public class _PathWithStyleOption : _Option, IPathWithStyleOption, ICloneable<IPathWithStyleOption>
  {
    public _PathWithStyleOption(JsonElement? option = null, bool? strictMode = null)
      :base(null, strictMode)
    {
      _content = null;
      _style = null;
      if (option != null)
        _setOption(option.Value, strictMode);
    }

    #region style
    private IStyleOption _style;
    [ToDeserialize(
      typeof(_JsonObjectStyleOptionConverter),
      true,
      _JsonNullConverter.Single.Nullable
    )]
    [Validator(
      typeof(_PathWithStyleOptionStyleValidator),
      true
    )]
    public IStyleOption style
    {
      get { return _style; }
      set 
      {
        // The field is set to the validator's result, not to the incoming style itself.
        value = new _PathWithStyleOptionStyleValidator(true)
          .validate(value, nameof(style), this);
        if(_style != value)
          _style = value;
      }
    }
    #endregion

    #region content
    private String _content;
    [ToDeserialize(
      _JsonStringConverter.Single.NotNullable,
      _JsonNullConverter.Single.NotNullable
    )]
    [Validator(
      typeof(_PathWithStyleOptionContentValidator),
      false
    )]
    public String content
    {
      get { return _content; }
      set 
      {
        value = new _PathWithStyleOptionContentValidator(false)
          .validate(value, nameof(content), this);
        if(_content != value)
          _content = value; 
      }
    }
    #endregion
    
    public IPathWithStyleOption clone()
    {
      // The copy keeps the same strict mode and first takes the settings returned by option(). Its
      // style is then replaced by a separate clone, so a change to one copy's style does not reach
      // the other. The content string is shared, since strings cannot change.
      var newOption = new _PathWithStyleOption(strictMode:  _strictMode);
      newOption._setOption(option());
      newOption._style = _style == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(_style);
      newOption._content = _content;
      return newOption;
    }
  }
}
