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
 public class _QueryFilterOption : IQueryFilterOption
 {
 private List<IDataFieldDefinition> fieldDefinitions;
 private IFilterDefinition filter;
 public List<IDataFieldDefinition> dataFieldDefinitions { get { return this.fieldDefinitions; } private set { this.fieldDefinitions = value; } }
 public IFilterDefinition filterDefinition { get { return this.filter; } private set { this.filter = value; } }
 public _QueryFilterOption(IFilterDefinition filterDefinition, List<IDataFieldDefinition> dataFieldDefinitions)
  {
  this.dataFieldDefinitions = dataFieldDefinitions;
  this.filterDefinition = filterDefinition;
  }
 }
}
