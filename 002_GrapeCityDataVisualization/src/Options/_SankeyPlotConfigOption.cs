/*
 * Extends the plot configuration with a Sankey node option and a Sankey flow option, both null
 * until the optional JSON element is applied through JsonOption.to.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
  public class _SankeyPlotConfigOption : _PlotConfigOption, ISankeyPlotConfigOption
  {
    private ISankeyNodeOption _node;
    private ISankeyFlowOption _flow;

    /// <summary>
    /// The converter attributes name _SankeyNodeOption here, and _SankeyFlowOption on flow, as the
    /// concrete types built from JSON objects.
    /// </summary>
    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_SankeyNodeOption")]
    public ISankeyNodeOption node {
      get
      {
        return this._node;
      }
      set
      {
        if (this._node != value)
        {
          this._node = value;
        }
      }
    }

    [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
    [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_SankeyFlowOption")]
    public ISankeyFlowOption flow {
      get
      {
        return this._flow;
      }
      set
      {
        if (this._flow != value)
        {
          this._flow = value;
        }
      }
    }

    public _SankeyPlotConfigOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
    {
      this._node = null;
      this._flow = null;
      if (option != null)
      {
        JsonOption.to(this, option, strictMode);
      }
    }

    /// <summary>
    /// nameof yields the string _SankeyPlotConfigOption, so a query with exactly that name returns
    /// this object and any other name goes to the base class. Renaming the class changes the
    /// accepted string.
    /// </summary>
    public override IQueryInterface queryInterface(string name)
    {
      if (name == nameof(_SankeyPlotConfigOption))
      {
        return this;
      }
      return base.queryInterface(name);
    }
  }
}
