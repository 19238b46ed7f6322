/*
 * Serves the base ordinal policy as its own builder. buildAxisScalePolicy returns the shared
 * instance for the Ordinal scale type and null for every other type. queryInterface answers to its
 * own name, then defers to the base name check.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using Math = GrapeCity.DataVisualization.TypeScript.Math;
using String = GrapeCity.DataVisualization.TypeScript.String;
using Number = GrapeCity.DataVisualization.TypeScript.Number;
namespace GrapeCity.DataVisualization.Chart{
public class _OrdinalAxisScalePolicy:_BaseOrdinalAxisScalePolicy,IAxisScalePolicyBuilder{
public static readonly _OrdinalAxisScalePolicy _ordinalAxisScalePolicy=new _OrdinalAxisScalePolicy();
public IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner,ValueScaleType scaleType){
switch(scaleType){
case ValueScaleType.Ordinal:{
return this;}
}
return null;}
public override IQueryInterface queryInterface(string name){
if(name=="Chart.OrdinalAxisScalePolicy"){return this;}
return base.queryInterface(name);}
}
}
