/*
 * Holds one rule as a condition string, a type string and a list of actions, all null until the
 * constructor passes the optional JSON element to JsonOption.to. The attributes on actions pass
 * the name _RuleActionOption to both the array converter and the object converter.
 */
using System.Text.Json;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
  public class _RuleOption : _Option, IRuleOption
  {
    private string _condition;
    private string _type;
    private List<IRuleActionOption> _actions;

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
    public string condition
    {
      get
      {
        return this._condition;
      }
      set
      {
        if (this._condition != value)
        {
          this._condition = value;
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
    public string type
    {
      get
      {
        return _type;
      }
      set
      {
        // A null current value also takes the assignment, so after the setter runs the stored type
        // always equals value.
        if (_type == null || _type != value)
        {
          _type = value;
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_RuleActionOption")]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_RuleActionOption")]
    public List<IRuleActionOption> actions
    {
      get
      {
        return _actions;
      }
      set
      {
        // Lists compare by reference, so a different list with the same entries still replaces the
        // stored one.
        if (_actions != value)
        {
          _actions = value;
        }
      }
    }

    public _RuleOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
    {
      this._condition = null;
      this._type = null;
      this._actions = null;
      if (option != null)
      {
        JsonOption.to(this, option, strictMode);
      }
    }
  }
}
