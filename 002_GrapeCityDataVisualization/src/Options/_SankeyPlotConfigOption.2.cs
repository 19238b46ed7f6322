/*
 * Adds Sankey settings to the shared plot config: one node option and one flow option, each built
 * from a nested JSON object. The constructor clears both before applying any JSON through
 * _setOption, and queryInterface maps an interface name to this object, handing every other name
 * to the base class.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options {
  /// <internalonly />
  public class _SankeyPlotConfigOption : _PlotConfigOption, ISankeyPlotConfigOption {

    /// <inheritdoc />
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_SankeyNodeOption")]
    public ISankeyNodeOption node {
      get {
        return this._node;
      }
      set {
        if (this._node != value) {
          this._node = value;
        }
      }
    }
    private ISankeyNodeOption _node;

    /// <inheritdoc />
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_SankeyFlowOption")]
    public ISankeyFlowOption flow {
      // The flow object is built as _SankeyFlowOption; a JSON null is read through the null
      // converter.
      get { return this._flow; }
      set {
        if (this._flow != value) {
          this._flow = value;
        }
      }
    }
    private ISankeyFlowOption _flow;


    /// <summary>
    /// Base receives null, so the JSON is applied only here, after _node and _flow have been reset.
    /// </summary>
    public _SankeyPlotConfigOption(JsonElement? option = null, bool? strictMode = null)
      : base(null, strictMode) {

      this._node = null;
      this._flow = null;

      if (option != null) {
        this._setOption<_SankeyPlotConfigOption>(option, strictMode);
      }
    }

    /// <internalonly />
    public override IQueryInterface queryInterface(string name) {
      // Any name not matched here falls through to the base class lookup, so this override only
      // adds names and does not remove those the base class answers.
      switch (name) {
        case "ISunburstPlotConfigOption":
          return this as ISankeyPlotConfigOption;
        default:
          return base.queryInterface(name);
      }
    }
  }
}
