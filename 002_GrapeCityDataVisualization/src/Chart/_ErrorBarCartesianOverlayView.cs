/*
 * Builds and maintains the error bars drawn over a cartesian plot. It picks a variability
 * calculator from the option's error type and caches it. It cuts every group view into data slices
 * and wraps each slice in an error bar group that creates item views from the calculator.
 * `_buildOverlayItemViews` must run before `useData`, because `useData` only recomputes items for
 * groups already stored in `_errorBarGroups`. The overlay also hands out a cached annotation
 * style, item models and a range policy built from itself.
 */
using SOLDENIX.Nap;
using DpRef=SOLDENIX.Nap._Ref;
using DpPromise=System.Threading.Tasks.Task;
using DpTimer=System.Threading.Timer;
using DpTimeout=System.Threading.CancellationTokenSource;
using DpEvent=System.EventHandler;
using DpAsyncEvent=System.Func<System.Threading.Tasks.Task>;
using DpDictionary=System.Collections.Generic.Dictionary<string,object>;
using DpPartial=System.Collections.Generic.Dictionary<string,object>;
using NAParamArray=System.Object[];
using static SOLDENIX.Nap.NapUtil;
using static SOLDENIX.Nap.TypeScriptUtil;
using static SOLDENIX.Nap._Constants;
using static GrapeCity.DataVisualization.TypeScript.ArrayExtension;
using static GrapeCity.DataVisualization.TypeScript.JSUtil;
using static GrapeCity.DataVisualization.Chart._CommonUtility;
using static GrapeCity.DataVisualization.Chart._OptionUtility;
using static GrapeCity.DataVisualization.TypeScript.Functions;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
public class _ErrorBarCartesianOverlayView<TOwnerView,TOption,TDefinition>:_BaseCartesianOverlayView<TOwnerView,TOption,TDefinition>,IErrorBarCartesianOverlayView,IEnumerableOverlayModel,IOverlayRangeBuilder where TOwnerView:class,ICartesianPlotView where TOption:class, GrapeCity.DataVisualization.Options.IErrorBarOption where TDefinition:class,IOverlayDefinition,GrapeCity.DataVisualization.Options.IWithOption<TOption>{
/// <summary>
/// Built on first call to `_annotationStyle` and reused after that.
/// </summary>
IStyle _annotationStyleCache;
/// <summary>
/// Filled lazily by `_getVariabilityCalculator`; stays null when the error type matches no case.
/// </summary>
IVariabilityCalculator _variabilityCalculator;
readonly List<IErrorBarGroup> _errorBarGroups=new List<IErrorBarGroup>();
public _ErrorBarCartesianOverlayView(TOwnerView ownerView,TDefinition definition):base(ownerView,definition){
}
public List<IErrorBarGroup> _groups(){
return _errorBarGroups;
}
/// <summary>
/// For Vertical, the result is true unless the owner swaps axes. For any other orientation, the
/// result is whether the orientation equals Horizontal.
/// </summary>
public bool _isVertical(){
return (_getOption().orientation==GrapeCity.DataVisualization.Options.ErrorBarOrientation.Vertical)?(!_owner._getSwapAxes()):(_getOption().orientation==GrapeCity.DataVisualization.Options.ErrorBarOrientation.Horizontal);
}
/// <summary>
/// True when the swap state and the bar direction agree. For example, with no swap and a vertical
/// bar, !false == true, so the bar measures along the Y axis.
/// </summary>
public bool _isYRelated(){
return !_owner._getSwapAxes()==this._isVertical();
}
protected IVariabilityCalculator _getVariabilityCalculator(){
if(_variabilityCalculator==null){
_variabilityCalculator=this._createVariablilityCalculator();
}
return _variabilityCalculator;
}
protected List<_CartesianOverlayDataSlice> _getDataSlices(ICartesianOverlayGroupView overlayGroupView){
var detailLevel=_getOption().detailLevel;
return new _CartesianOverlayDataSlicer()._slice(overlayGroupView._getCartesianGroupView(),detailLevel,false);
}
/// <summary>
/// The meaning of `option.value` depends on the error type: a scale for StandardDeviation, a
/// percent for Percentage and an offset for Fixed. StandardError ignores it, and Custom receives
/// the whole option.
/// </summary>
protected IVariabilityCalculator _createVariablilityCalculator(){
var option=_getOption();
switch(option.errorType){
   case GrapeCity.DataVisualization.Options.ErrorBarErrorType.StandardDeviation:
      return new _StandardDeviation(){scale=option.value};
   case GrapeCity.DataVisualization.Options.ErrorBarErrorType.StandardError:
      return new _StandardError();
   case GrapeCity.DataVisualization.Options.ErrorBarErrorType.Percentage:
      return new _PercentageVariability(){percent=option.value};
   case GrapeCity.DataVisualization.Options.ErrorBarErrorType.Fixed:
      return new _FixedVariability(){offset=option.value};
   case GrapeCity.DataVisualization.Options.ErrorBarErrorType.Custom:
      return new _CustomErrorBarVariabilityCalculator(option);
}
return null;
}
protected override IStyle _createDefaultStyle(){
return _StyleUtility._buildStrokeStyle(null,"#7a7a7a",1,null,null);
}
public override void _buildOverlayItemViews(){
var calc=_getVariabilityCalculator();
// An unknown error type gives no calculator, so no items are built at all.
if(calc==null){
return ;
}
base._buildOverlayItemViews();
var errorBarGroups=new List<IErrorBarGroup>();
foreach(var groupView in _getGroupViews()){
foreach(var slice in _getDataSlices(groupView)){
// Every group goes into the local list, even one that ends up empty.
var group=new _CartesianErrorBarGroup<TOption,TDefinition,_ErrorBarCartesianOverlayView<TOwnerView,TOption,TDefinition>>(this,groupView,slice);
errorBarGroups.push(group);
group._createOrUpdateItems(calc);
// Groups without items are not stored and add nothing to `_itemViews`.
if(group._itemViews().Count<=0){
continue;
}
_groups().push(group);
_itemViews().push(group._itemViews().ToArray());
}
}
// Point views are bound only after all groups exist, and this happens for empty groups too.
foreach(var group in errorBarGroups){
group._bindPointView();
}
}
public override void useData(){
var calc=_getVariabilityCalculator();
if(calc==null){
return ;
}
// Items are recomputed in place for the groups kept by the last build, and conditional format
// rules are then run again on every item view.
foreach(var group in _errorBarGroups){
group._createOrUpdateItems(calc);
}
foreach(var itemView in _itemViews()){
itemView._runConditionalFormatRules();
}
}
public IStyle _annotationStyle(){
if(_annotationStyleCache==null){
// The clone keeps the default stroke but sets the fill to none, then lets the user's style option
// override it.
var style=_StyleCloneMaker._styleCloneMaker._cloneOf(_getDefaultStyle());
style.fill=_CssColor._none();
_OptionUtility._applyStyleOption(style,_getOption().style);
_annotationStyleCache=style;
}
return _annotationStyleCache;
}
public List<IOverlayItemModel> overlayItems{
get
{
// `slice` copies the list before mapping, so the result is a new list of models.
return this._itemViews().slice().map(itemView=>itemView._toOverlayItemModel());
}
}
public IOverlayRangePolicy buildRangePolicy(){
return new _CartesianErrorBarOverlayRangePolicy(this);
}
public override IQueryInterface queryInterface(string name){
return (name=="_IErrorBarCartesianOverlayView")?(this):base.queryInterface(name);
}
}
}
