/*
 * Serves the base time policy as its own builder. buildAxisScalePolicy returns the shared instance
 * only for the Date scale type, otherwise null. queryInterface matches its own name before falling
 * back to the base name.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using Math = GrapeCity.DataVisualization.TypeScript.Math;
using String = GrapeCity.DataVisualization.TypeScript.String;
using Number = GrapeCity.DataVisualization.TypeScript.Number;
namespace GrapeCity.DataVisualization.Chart{
public class _TimeAxisScalePolicy:_BaseTimeAxisScalePolicy,IAxisScalePolicyBuilder{
public static readonly _TimeAxisScalePolicy _timeAxisScalePolicy=new _TimeAxisScalePolicy();
public IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner,ValueScaleType scaleType){
switch(scaleType){
case ValueScaleType.Date:{
return this;}
}
return null;}
public override IQueryInterface queryInterface(string name){
if(name=="Chart.TimeAxisScalePolicy"){return this;}
return base.queryInterface(name);}
}
}
