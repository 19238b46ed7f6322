/*
 * XY Sankey data model whose node rule requires only a non-null, non-NaN source value.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
  public class _SankeyXyPlotDataModel : _SankeyPlotDataModel
  {
    public _SankeyXyPlotDataModel(ISankeyPlotDefinition definition, IDataSource dataSource, PluginCollection pluginCollection) : base(definition, dataSource, pluginCollection){
    }
    /// <summary>
    /// The target is not examined, so flows with a null or NaN target still pass on to the weight
    /// check.
    /// </summary>
    protected override bool _checkNodes(DataValueType source, DataValueType target){
      if (source == null)return false;
      if (_DataValueTypeUtility._isNaN(source))return false;
      return true;
    }
  }
}
