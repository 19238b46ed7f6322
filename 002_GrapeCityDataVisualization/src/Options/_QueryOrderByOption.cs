/*
 * Describes a query ordering built from a sort definition and a fallback data field.
 */
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
 public class _QueryOrderByOption : IQueryOrderByOption
 {
 private ISortDefinition sort;
 private readonly IDataField dataField;
 public ISortDefinition sortDefinition { get { return this.sort; } private set { this.sort = value; } }
 public _QueryOrderByOption(ISortDefinition sortDefinition, IDataField dataField)
  {
  this.sortDefinition = sortDefinition;
  this.dataField = dataField;
  }
 public bool _isAscending()
  {
  return sortDefinition._isAscending;
  }
 public string _getDataFieldName()
  {
  return _getDataField()._getName();
  }
 public IDataField _getDataField()
  {
  // A field sort definition carries its own field, which takes precedence over the one passed to
  // the constructor. The name getter follows the same choice.
  if(this.sortDefinition is IFieldSortDefinition)
    {
    return (this.sortDefinition as IFieldSortDefinition)._dataField;
    }
  return this.dataField;
  }
 }
}
