/*
 * Describes a query grouping and the name of the field it groups by.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options
{
 public class _QueryGroupByOption : IQueryGroupByOption
 {
 private IQueryGroupingDefinition definition;
 private string field;
 public IQueryGroupingDefinition groupingDefinition { get { return this.definition; } private set { this.definition = value; } }
 public string groupingField { get { return this.field; } private set { this.field = value; } }
 public _QueryGroupByOption(IQueryGroupingDefinition groupingDefinition, string groupingField = null)
  {
  this.groupingDefinition = groupingDefinition;
  // An explicit field name wins, and derivation is skipped.
  if (groupingField != null)
    {
    this.groupingField = groupingField;
  return;
    }
  // Otherwise the name comes from the definition: a single-field grouping gives its field's name,
  // a multi-field grouping gives the name of the entry at a fixed index, and any other kind leaves
  // the name null.
  if (this.groupingDefinition is IDataFieldQueryGroupingDefinition)
    {
  var fieldGrouping = this.groupingDefinition as IDataFieldQueryGroupingDefinition;
    this.groupingField = fieldGrouping._groupingFieldDefinition._getDataField()._getName();
    }
  else if (this.groupingDefinition is IMultiDataFieldQueryGroupingDefinition)
    {
  var multiFieldGrouping = this.groupingDefinition as IMultiDataFieldQueryGroupingDefinition;
    this.groupingField = multiFieldGrouping._groupingFieldDefinitions.get(dp.a(0))._getDataField()._getName();
    }
  }
 }
}
