/*
 * Computes the value range, tick positions and label positions for an ordinal (category) axis.
 * calculateMinMax starts from the data bounds and lets custom bounds replace them.
 * adjustMinMaxByOrigin then widens the range to take in a non-NaN origin. Major ticks, minor ticks
 * and labels all step from min to max with a unit that is first thinned to cap the step count.
 * calculateMajorUnit is a fixed 1 unless a subclass overrides it.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using Math = GrapeCity.DataVisualization.TypeScript.Math;
using String = GrapeCity.DataVisualization.TypeScript.String;
using Number = GrapeCity.DataVisualization.TypeScript.Number;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart{
public class _BaseOrdinalAxisScalePolicy: IOrdinalAxisScalePolicy{
/// <summary>
/// Thins the unit so at most about 11 intervals remain. For min 0, max 30 and unit 1, 30/1 exceeds
/// 11, so ceil(30/11)=3 is used. A unit of zero or less is returned unchanged.
/// </summary>
private Double _getMajorUnit(Double min,Double max,Double customUnit){
var diff=max-min;if(customUnit > 0&&diff/customUnit > 11)return Math.ceil((diff/11));return customUnit;}
/// <summary>
/// Keeps the minor unit unless it gives more than 55 steps. Otherwise it becomes a fifth of the
/// thinned major unit: 0..100 with both units 1 gives ceil(100/11)/5=2.
/// </summary>
private Double _getMinorUnit(Double min,Double max,Double majorUnit,Double customUnit){
var diff=max-min;if(!(customUnit > 0&&diff/customUnit > 55))return customUnit;if(majorUnit > 0&&diff/majorUnit > 11)return Math.ceil((diff/11))/5;return majorUnit/5;}
private List<Double> _getTicks(Double min,Double max,Double unit){
// Labels start at the rounded min and end at floor(max), with the unit raised to at least 1 so
// they land on whole categories.
if(unit < 1)unit=1;var list=new List<Double>();for(var cur=Math.round(min);cur <= Math.floor(max);cur+=unit)list.push(Functions.parseFloat((cur).toFixed(1/unit)));return list;}
private List<Double> _getSubTicksBase(Double min,Double max,Double unit){
var list=new List<Double>();for(var cur=min;cur <= max;cur+=unit)list.push(Functions.parseFloat((cur).toFixed(1/unit)));return list;}
private List<Double> _getSubTicks(Double min,Double max,Double unit){
var list=new List<Double>();for(var cur=min;cur <= max;cur+=unit)list.push(cur);return list;}
public IDataDomain calculateMinMax(Double? min,Double? max,Double? customMin=null,Double? customMax=null){
var dataDomain=new _DataDomain(min,max);if(customMin != default(Double?))dataDomain._min=customMin;if(customMax != default(Double?))dataDomain._max=customMax;return dataDomain;}
public IDataDomain calculateCustomMinMax(Double? min,Double? max,Double? customMin,Double? customMax){
return calculateMinMax(min,max,customMin,customMax);}
public IDataDomain adjustMinMaxByOrigin(Double min,Double max,Double origin){
// A NaN origin leaves the range as it is; otherwise only the side the origin lies beyond is moved.
if(!Functions.isNaN(origin)){switch(origin){
case Double v when v<min:{
min=origin;}break;
case Double v when v>max:{
max=origin;}break;
}}return new _DataDomain(min,max);}
public virtual Double calculateMajorUnit(Double min,Double max){
return 1;}
public List<Double> generateMajorTicks(Double min,Double max,Double majorUnit){
return _getSubTicksBase(min,max,_getMajorUnit(min,max,majorUnit));}
public List<Double> generateMinorTicks(Double min,Double max,Double majorUnit,Double minorUnit){
return _getSubTicks(min,max,_getMinorUnit(min,max,majorUnit,minorUnit));}
public List<Double> generateLabels(Double min,Double max,Double labelUnit){
return _getTicks(min,max,_getMajorUnit(min,max,labelUnit));}
public IDataDomain calculateValueRange(Double min,Double max){
return new _DataDomain(min,max);}
public virtual IQueryInterface queryInterface(string name){
if(name=="Chart.BaseOrdinalAxisScalePolicy"){return this;}
return null;}
}
}
