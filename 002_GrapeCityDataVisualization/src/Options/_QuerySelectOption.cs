/*
 * Wraps one data field selected by a query, reading its name from the field on each call.
 */
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
 public class _QuerySelectOption : IQuerySelectOption
 {
 private readonly IDataField dataField;
 public _QuerySelectOption(IDataField dataField)
  {
  this.dataField = dataField;
  }
 public string _getDataFieldName()
  {
  return this.dataField._getName();
  }
 public IDataField _getDataField()
  {
  return this.dataField;
  }
 }
}
