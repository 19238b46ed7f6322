/*
 * Builds time-axis ranges and generates date tick positions. calculateMinMax turns null data
 * bounds into 0 before custom bounds override them. calculateTicks converts the numeric unit into
 * a whole count of the chosen calendar unit, with at least 1. It then steps a date from min to max
 * by that count, collecting each value. An optional maximum tick count aborts the walk: null is
 * returned instead of a truncated list.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using Math = GrapeCity.DataVisualization.TypeScript.Math;
using String = GrapeCity.DataVisualization.TypeScript.String;
using Number = GrapeCity.DataVisualization.TypeScript.Number;
using Console = GrapeCity.DataVisualization.TypeScript.Console;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart{
public class _BaseTimeAxisScalePolicy: ITimeAxisScalePolicy{
public IDataDomain calculateMinMax(Double? min,Double? max,Double? customMin=null,Double? customMax=null){
var __min =(_Utility._toNonNullNumber(min,0));var __max =(_Utility._toNonNullNumber(max,0));var dataDomain=new _DataDomain(__min,__max);if(customMin != default(Double?))dataDomain._min=customMin;if(customMax != default(Double?))dataDomain._max=customMax;return dataDomain;}
public IDataDomain adjustMinMaxByOrigin(Double min,Double max,Double origin){
if(!Functions.isNaN(origin)){switch(origin){
case Double v when v<min:{
min=origin;}break;
case Double v when v>max:{
max=origin;}break;
}}return new _DataDomain(min,max);}
public List<Double> calculateTicks(Double min,Double max,Double unit,DateMode? dateMode,Double? avaiableMaxTickCount=null){
// The unit is treated as milliseconds: it is scaled by 10000 into span ticks, and the millisecond
// case divides by 10000 again. For example, a 40-day unit rounds to 1 month or 6 weeks.
var unitTimeSpan=new _TimeSpan(unit*10000);
Double avaiableYear=Math.round(unitTimeSpan.TotalDays/365);
Double avaiableMonth=Math.round(unitTimeSpan.TotalDays/30);
Double avaiableWeek=Math.round(unitTimeSpan.TotalDays/7);
Double avaiableDay=Math.round(unitTimeSpan.TotalDays);
var count=avaiableMaxTickCount;
var ticks=new List<Double>();
var datemin=new Date((double?)(min),(TimeZoneInfo)null);
var datemax=new Date((double?)(max),(TimeZoneInfo)null);
// Shared stepping loop; each mode only supplies how far to advance the date. The walk mutates the
// datemin object itself.
Action<Action<Date>> addTicks=addTimespan=>{
var date=datemin;
while(date <=datemax){
// Stops as soon as the list exceeds count, so the check on return can report the overflow.
ticks.push(date.valueOf());if(count !=default(Double?)&&ticks.Count>count){break;}
addTimespan(date);}};
// With no date mode, no ticks are generated and an empty list is returned.
if(dateMode.HasValue){
switch(dateMode.Value){
case DateMode.Year:{
var years=avaiableYear<=0 ? 1:avaiableYear;
addTicks(date=>{
date.setFullYear(date.getFullYear()+years);});}
break;
case DateMode.Month:{
var months=avaiableMonth<=0 ? 1:avaiableMonth;
addTicks(date=>{
var ydate=new Date((double?)(date.valueOf()),(TimeZoneInfo)null);ydate.setMonth(date.getMonth()+months);
// Adding months to Jan 31 would spill into March, so a spill or a month-end start is snapped to
// the last day of the target month instead. setDate(1), then moving one month further, then
// setDate(0) lands on that last day, e.g. Feb 28 or 29.
if(ydate.getMonth()==(date.getMonth()+months)%12&&!_DateUtility._isMonthLastDay(date)){date.setMonth(date.getMonth()+months);return;}
date.setDate(1);date.setMonth(date.getMonth()+months+1);date.setDate(0);});}
break;
case DateMode.Week:{
var weeks=avaiableWeek<=0 ? 1:avaiableWeek;
addTicks(date=>{
date.setDate(date.getDate()+weeks*7);});}
break;
case DateMode.Day:{
var days=avaiableDay<=0 ? 1:avaiableDay;
addTicks(date=>{
date.setDate(date.getDate()+days);});}
break;
case DateMode.Hour:{
var avaiableHours=Math.round(((unitTimeSpan.TotalSeconds/3600)));var hours=avaiableHours<=0 ? 1:avaiableHours;
addTicks(date=>{
date.setHours(date.getHours()+hours);});}
break;
case DateMode.Minute:{
var avaiableMinute=Math.round(((unitTimeSpan.TotalSeconds/60)));var minutes=avaiableMinute<=0 ? 1:avaiableMinute;
addTicks(date=>{
date.setMinutes(date.getMinutes()+minutes);});}
break;
case DateMode.Second:{
var avaiableSeconds=Math.round(unitTimeSpan.TotalSeconds);var seconds=avaiableSeconds<=0 ? 1:avaiableSeconds;
addTicks(date=>{
date.setSeconds(date.getSeconds()+seconds);});}
break;
case DateMode.MilliSecond:{
var avaiableMilliSeconds=Math.round(((unitTimeSpan.Ticks/10000)));var milliSeconds=avaiableMilliSeconds<=0 ? 1:avaiableMilliSeconds;
addTicks(date=>{
date.setMilliseconds(date.getMilliseconds()+milliSeconds);});}
break;
}}
// Exceeding the allowed count yields null rather than a partial list.
if(count !=default(Double?)&&ticks.Count>count){return null;}
return ticks;}
public IDataDomain calculateValueRange(Double min,Double max){
return new _DataDomain(min,max);}
public virtual IQueryInterface queryInterface(string name){
if(name=="Chart.BaseTimeAxisScalePolicy"){return this;}
return null;}
}
}
