// Copies kept out of the build, moved unchanged from _QueryAggregateOption.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Chart;
using System.Collections.Generic;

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
