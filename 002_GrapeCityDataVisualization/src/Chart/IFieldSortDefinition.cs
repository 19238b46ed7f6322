/*
 * Sort definition over one data field and aggregate; IEquatable here is the Chart namespace type,
 * not System's.
 */
using GrapeCity.DataVisualization.Options;
using System;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IFieldSortDefinition : ISortDefinition, IEquatable<ISortDefinition>
    {
        IDataField _dataField { get; }
        Aggregate _aggregate { get; }
    }
}
