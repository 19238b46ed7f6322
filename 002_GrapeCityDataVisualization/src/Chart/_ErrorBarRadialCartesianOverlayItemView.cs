/*
 * Draws error bars on a radial cartesian plot. Each variability value becomes a prototype for the
 * plus or the minus annotation. When the swap state matches the Y relation of the overlay, the bar
 * is an arc whose sweep comes from the vertical radial axis. In every other case it is a straight
 * line whose length comes from the horizontal radial axis. In both shapes the size is the scaled
 * distance between the join value and the join value moved by the offset.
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
public class _ErrorBarRadialCartesianOverlayItemView<TOption,TDefinition,TOwnerView>:_BaseErrorBarCartesianOverlayItemView<TOption,TDefinition,TOwnerView>,IErrorBarRadialCartesianOverlayItemView where TOption:class, GrapeCity.DataVisualization.Options.IErrorBarOption where TDefinition:class,IOverlayDefinition where TOwnerView:class,IErrorBarCartesianOverlayView,IWithDefinition<TDefinition>,GrapeCity.DataVisualization.Options.IWithOption<TOption>{
public _ErrorBarRadialCartesianOverlayItemView(TOwnerView overlayView,ICartesianOverlayGroupView overlayGroupView,IVariabilityCalculator variabilityCalculator,IVariability varibility,ICartesianPointView pointView):base(overlayView,overlayGroupView,variabilityCalculator,varibility,pointView){
}
/// <summary>
/// Returns the content of the plus annotation, or null when that annotation is absent.
/// </summary>
public IShapePrototype _plus(){
return (_plusAnnotation!=null)?(_plusAnnotation._getContent()):null;
}
public IShapePrototype _minus(){
return (_minusAnnotation!=null)?(_minusAnnotation._getContent()):null;
}
protected override _AttachmentAgentManager _getAttachmentAgentManagerByView(ICartesianPointView pointView){
// Pairs a donut agent with a pie agent for attaching this item to its point view.
return new _AttachmentAgentManager(new _DonutErrorBarPointAttachmentAgent(pointView,this),new _PieErrorBarPointAttachmentAgent(pointView,this));
}
IRadialAxisView _verticalRadialAxisView(){
return _overlayGroupView._getCartesianGroupView()._verticalAxisView()as IRadialAxisView;
}
IRadialAxisView _horizontalRadialAxisView(){
return _overlayGroupView._getCartesianGroupView()._horizontalAxisView()as IRadialAxisView;
}
protected override void _createContent(){
// NaN plus or minus values get no content. The minus value is negated, so the sign of the argument
// selects the direction of the bar.
if(!isNaN(_varibility().plus)){
_plusAnnotation._setContent(this._createPrototype(_varibility().plus));
}
if(!isNaN(_varibility().minus)){
_minusAnnotation._setContent(this._createPrototype(-_varibility().minus));
}
}
IShapePrototype _createPrototype(double a){
var errorBarOverlayView=_errorBarOverlayView();
var isYRelated=errorBarOverlayView._isYRelated();
var endCap=_getOption().endCap;
// This reads as (!swapped) == isYRelated, which picks the arc form.
if(!_isSwapedAxes()==isYRelated){
var axisView=this._verticalRadialAxisView();
var join=_varibility().join;
var joinValue=axisView._scaleModel._value(join);
// The sweep is null whenever join is null, and then the prototype keeps its default sweep.
var sweep=join.HasValue?axisView._scaleModel._value(new double?(join.Value+a)):null;
// For example, with join 10 and a of 2, a scale that maps 10 to 100 and 12 to 120 gives a delta of
// 20.
double? delta=(joinValue.HasValue&&sweep.HasValue)?new double?(sweep.Value-joinValue.Value):null;
if(a>=0){
var prototype=new _RadErrorBarPrototype(true,endCap);
if(delta.HasValue){
prototype.sweep=delta.Value;
}
return prototype;
}
// For a negative offset on an increasing scale the delta is negative. For example, a of -2 maps 8
// to 80, giving a delta of -20, so negating it yields a positive sweep of 20.
var negativePrototype=new _RadErrorBarPrototype(false,endCap);
if(delta.HasValue){
negativePrototype.sweep=-delta.Value;
}
return negativePrototype;
}
var axisView1=this._horizontalRadialAxisView();
var join1=_varibility().join;
var dir1=(a>=0);
var prototype1=new _RadialLineErrorBarPrototype(dir1,endCap);
var joinValue1=axisView1._scaleModel._value(join1);
var sweep1=join1.HasValue?axisView1._scaleModel._value(new double?((double)join1.Value+a)):null;
// If either scaled value is null, the line prototype keeps its default length.
if(joinValue1!=null&&sweep1!=null){
prototype1.len=GrapeCity.DataVisualization.TypeScript.Math.abs(new double?((double)sweep1.Value-(double)joinValue1.Value));
}
return prototype1;
}
}
}
