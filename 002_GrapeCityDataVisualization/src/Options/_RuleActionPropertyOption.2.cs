/*
 * Holds one name and value pair of a rule action: name is read through the null or string
 * converters, while value is an untyped object with no converter attributes of its own.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options {
  /// <internalonly />
  public class _RuleActionPropertyOption : _Option, IRuleActionPropertyOption {

    /// <inheritdoc />
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
    public string name {
      get { return this._name; }
      set {
        if (this._name != value) {
          this._name = value;
        }
      }
    }
    private string _name;


    /// <inheritdoc />
    public object value {
      get { return this._value; }
      set {
        // Because both sides are typed object, != compares references, so a boxed number equal in
        // value to the stored one is still assigned, which leaves the same result as a plain
        // assignment.
        if (this._value != value) {
          this._value = value;
        }
      }
    }
    private object _value;


    public _RuleActionPropertyOption(JsonElement? option = null, bool? strictMode = null)
      : base(null, strictMode) {
      this._name = null;
      this._value = null;
      if (option != null) {
        this._setOption<_RuleActionPropertyOption>(option, strictMode);
      }
    }
  }
}
