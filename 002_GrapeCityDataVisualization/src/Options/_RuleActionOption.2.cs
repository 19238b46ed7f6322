/*
 * Holds one rule action read from JSON: the element it targets and a list of property settings,
 * each built as a _RuleActionPropertyOption. The constructor clears both fields, then passes any
 * supplied JSON element to _setOption, with the converter attributes on each property listing the
 * readers it may use.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options {
  /// <internalonly />
  public class _RuleActionOption : _Option, IRuleActionOption {

    /// <inheritdoc />
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
    public string targetElement {
      get { return this._targetElement; }
      set {
        if (this._targetElement != value) {
          this._targetElement = value;
        }
      }
    }
    private string _targetElement;


    /// <inheritdoc />
    [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_RuleActionPropertyOption")]
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_RuleActionPropertyOption")]
    public List<IRuleActionPropertyOption> properties {
      // The setter keeps the caller's list reference, so later changes to that list show through
      // this option.
      get { return this._properties; }
      set {
        if (this._properties != value) {
          this._properties = value;
        }
      }
    }
    private List<IRuleActionPropertyOption> _properties;


    /// <summary>
    /// The base gets null rather than the option because base constructors run before these resets,
    /// and anything applied there would be overwritten with null, so the JSON is applied here last.
    /// </summary>
    public _RuleActionOption(JsonElement? option = null, bool? strictMode = null)
      : base(null, strictMode) {
      this._targetElement = null;
      this._properties = null;
      if (option != null) {
        this._setOption<_RuleActionOption>(option, strictMode);
      }
    }
  }
}
