/*
 * Draws error bars on a rectangular X/Y plot. It turns the plus and minus values of one
 * variability into rectangular bar prototypes. The bar is measured along the Y axis or the X axis,
 * following the overlay's Y relation. Its length is the absolute difference between the scaled
 * join value and the scaled value of the join moved by the offset.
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
using static GrapeCity.DataVisualization.TypeScript.Functions;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
public class _ErrorBarXyCartesianOverlayItemView<TOption,TDefinition,TOwnerView>:_BaseErrorBarCartesianOverlayItemView<TOption,TDefinition,TOwnerView>,IErrorBarXyCartesianOverlayItemView where TOption:class, GrapeCity.DataVisualization.Options.IErrorBarOption where TDefinition:class,IOverlayDefinition where TOwnerView:class,IErrorBarCartesianOverlayView,IWithDefinition<TDefinition>,GrapeCity.DataVisualization.Options.IWithOption<TOption>{
public _ErrorBarXyCartesianOverlayItemView(TOwnerView overlayView,ICartesianOverlayGroupView overlayGroupView,IVariabilityCalculator variabilityCalculator,IVariability varibility,ICartesianPointView pointView):base(overlayView,overlayGroupView,variabilityCalculator,varibility,pointView){
}
protected override _AttachmentAgentManager _getAttachmentAgentManagerByView(ICartesianPointView pointView){
// Uses a join-replacing agent together with a plain rectangular agent to attach this item to its
// point view.
return new _AttachmentAgentManager(new _RectangularReplaceJoinErrorBarPointAttachmentAgent(pointView,this),new _RectangularErrorBarPointAttachmentAgent(pointView,this));
}
public IAxisView _getAxisBy(bool isYRelated){
var axes=_overlayGroupView._getCartesianGroupView();
return isYRelated?(axes._yAxisView()as IAxisView):(axes._xAxisView()as IAxisView);
}
protected override void _createContent(){
// NaN values produce no annotation content. The minus value is passed negated, so the sign of the
// argument gives the bar's direction.
if(!isNaN(_varibility().plus)){
_plusAnnotation._setContent(this._createPrototype(_varibility().plus));
}
if(!isNaN(_varibility().minus)){
_minusAnnotation._setContent(this._createPrototype(-_varibility().minus));
}
}
IShapePrototype _createPrototype(double a){
var endCap=_getOption().endCap;
var isYRelated=_errorBarOverlayView()._isYRelated();
var drawAxis=this._getAxisBy(isYRelated);
var join=_varibility().join;
// A zero offset counts as the positive direction.
var dir=(a>=0);
var prototype=new _RectangularErrorBarPrototype(isYRelated,dir,endCap);
var joinValue=drawAxis._scaleModel._value(join);
// A null join or a null scaled value is replaced by 0 before subtracting. For example, join 5 and
// a of -1 on a scale mapping 4 to 40 and 5 to 50 give a barLen of |40-50| = 10.
prototype.barLen=GrapeCity.DataVisualization.TypeScript.Math.abs(new double?(_Utility._toNonNullNumber(drawAxis._scaleModel._value(new double?(_Utility._toNonNullNumber(join,0)+a)),0)-_Utility._toNonNullNumber(joinValue,0)));
return prototype;
}
}
}
