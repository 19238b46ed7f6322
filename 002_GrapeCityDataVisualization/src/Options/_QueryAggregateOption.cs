/*
 * Pairs a data field with an aggregate for a query. Both are set only in the constructor, so the
 * value key built from them cannot go stale.
 */
using GrapeCity.DataVisualization.Chart;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Options
{
 public class _QueryAggregateOption : IQueryAggregateOption
 {
 private readonly IDataField field;
 private Aggregate aggregateValue;
 private string valueKey;
 public _QueryAggregateOption(IDataField dataField, Aggregate aggregate)
  {
  this.field = dataField;
  this.aggregate = aggregate;
  // The key is built once from the field and the aggregate, so it always matches the two getters.
  aggregateValueKey = _QueryUtility._buildAggregateFieldKey(dataField, aggregate);
  }
 public Aggregate aggregate { get { return this.aggregateValue; } private set { this.aggregateValue = value; } }
 public string aggregateValueKey { get { return this.valueKey; } private set { this.valueKey = value; } }
 public string _getDataFieldName()
  {
  return this.field._getName();
  }
 public IDataField _getDataField()
  {
  return this.field;
  }
 }
}
namespace GrapeCity.DataVisualization.Options
{
}
