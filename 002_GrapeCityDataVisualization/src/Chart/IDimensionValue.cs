/*
 * One dimension value: its raw value, its keys, a nullable numeric value that can be updated, and
 * aggregates computed per data field definition.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDimensionValue
    {
        DataValueType rawValue { get; }
        List<DataValueType> _keys { get; }
        DataValueType _getAggregateValue(IDataFieldDefinition dataFieldDefinition, Aggregate aggregate);
        double? _value();
        void _updatevalue(double? value);
    }
}
