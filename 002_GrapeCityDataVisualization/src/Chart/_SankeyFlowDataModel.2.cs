/*
 * Holds one Sankey flow as a point data model: source, target and value data values plus an
 * optional weight, all set once by the constructor and exposed through read-only properties over
 * private fields.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Chart{
public class _SankeyFlowDataModel:_PointDataModel,ISankeyFlowData,IPointData,IQueryInterface{
private DataValueType priv__source;
private DataValueType priv__target;
private DataValueType priv__value;
private double? priv__weight;
/// <summary>
/// Data slices, extended values and aggregate values go to the base point model, while the four
/// flow values are stored as given with no null or range check, so weight may stay null.
/// </summary>
public _SankeyFlowDataModel(IDataSlices dataSlices, DataValueType source, DataValueType target, DataValueType value, double? weight, Dictionary<string,DataValueType> extendValues, _Map<string,DataValueType> aggregateValues):base(dataSlices,extendValues,aggregateValues){
this._source=source;
this._target=target;
this._value=value;
this._weight=weight;
}
public DataValueType _source{
get=>this.priv__source;
private set=>this.priv__source=value;
}
public DataValueType _target{
get=>this.priv__target;
private set=>this.priv__target=value;
}
public DataValueType _value{
get=>this.priv__value;
private set=>this.priv__value=value;
}
public double? _weight{
get=>this.priv__weight;
private set=>this.priv__weight=value;
}
}
}
