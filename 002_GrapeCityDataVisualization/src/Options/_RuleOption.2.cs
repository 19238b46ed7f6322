/*
 * Describes one rule: a condition string, a type string and a list of actions, each built as a
 * _RuleActionOption that in turn holds its own property settings. All three fields start null and
 * stay so unless the JSON given to the constructor supplies them through _setOption.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options {
  /// <internalonly />
  public class _RuleOption : _Option, IRuleOption {

    /// <inheritdoc />
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
    public string condition {
      get { return this._condition; }
      set {
        if (this._condition != value) {
          this._condition = value;
        }
      }
    }
    private string _condition;


    /// <inheritdoc />
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
    public string type {
      get { return this._type; }
      set {
        if (this._type != value) {
          this._type = value;
        }
      }
    }
    private string _type;


    /// <inheritdoc />
    [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_RuleActionOption")]
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_RuleActionOption")]
    public List<IRuleActionOption> actions {
      // The list is stored by reference, not copied, so changes the caller makes to it afterwards
      // show through this rule and its actions.
      get { return this._actions; }
      set {
        if (this._actions != value) {
          this._actions = value;
        }
      }
    }
    private List<IRuleActionOption> _actions;


    /// <summary>
    /// Fields are reset before _setOption runs, and the base receives null, so values read from the
    /// JSON are the last writes and cannot be undone by these null assignments.
    /// </summary>
    public _RuleOption(JsonElement? option = null, bool? strictMode = null)
      : base(null, strictMode) {
      this._condition = null;
      this._type = null;
      this._actions = null;
      if (option != null) {
        this._setOption<_RuleOption>(option, strictMode);
      }
    }
  }
}
