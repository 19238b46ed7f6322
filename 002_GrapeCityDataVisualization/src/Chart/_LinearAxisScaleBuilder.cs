/*
 * Reads explicit axis bounds for linear scales and shares one default builder instance. A bound is
 * taken from the axis option only when its type is unset (the enum default) or CustomValue; any
 * other type leaves it null.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using Math = GrapeCity.DataVisualization.TypeScript.Math;
using String = GrapeCity.DataVisualization.TypeScript.String;
using Number = GrapeCity.DataVisualization.TypeScript.Number;
using Console = GrapeCity.DataVisualization.TypeScript.Console;
namespace GrapeCity.DataVisualization.Chart{
public class _LinearAxisScaleBuilder: IAxisScaleBuilder{
/// <summary>
/// Single shared instance; the type holds no state of its own.
/// </summary>
public static readonly _LinearAxisScaleBuilder defaultLinearAxisScaleBuilder=new _LinearAxisScaleBuilder();
private Double? _buildMin(IAxisOption axis){
Double? min=default(Double?);if(axis.min !=null&&(axis.min.type==default(MinMaxType)||axis.min.type==MinMaxType.CustomValue))min=axis.min.value;return min;}
private Double? _buildMax(IAxisOption axis){
Double? max=default(Double?);if(axis.max !=null&&(axis.max.type==default(MinMaxType)||axis.max.type==MinMaxType.CustomValue))max=axis.max.value;return max;}
}
}
