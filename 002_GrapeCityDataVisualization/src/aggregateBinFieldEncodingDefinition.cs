/*
 * Declares a delegate that builds a generic field definition from a data field, an interval type
 * string and an aggregate function name.
 */
using GrapeCity.DataVisualization.Chart;

internal delegate IGenericDataFieldDefinition<TDataField> intervalCreatorDefinition<TDataField>(IDataField dataField, string intervalType, string aggFun) where TDataField : class, IDataField;
