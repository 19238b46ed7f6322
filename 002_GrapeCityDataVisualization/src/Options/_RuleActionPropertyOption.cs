/*
 * Holds a name string and an untyped object value, both null until the constructor passes the
 * optional JSON element to JsonOption.to.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
  public class _RuleActionPropertyOption : _Option, IRuleActionPropertyOption
  {
    private string _name;
    private object _value;

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
    public string name
    {
      get
      {
        return _name;
      }
      set
      {
        if (_name != value)
        {
          _name = value;
        }
      }
    }

    public object value
    {
      get
      {
        return _value;
      }
      set
      {
        // With object operands this is a reference comparison, so an equal value in a different
        // box still replaces the stored one.
        if (_value != value)
        {
          _value = value;
        }
      }
    }

    public _RuleActionPropertyOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
    {
      _name = null;
      _value = null;
      if (option != null)
      {
        JsonOption.to(this, option, strictMode);
      }
    }
  }
}
