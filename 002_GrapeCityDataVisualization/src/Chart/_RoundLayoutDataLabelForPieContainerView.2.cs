/*
 * Creates pie labels for radial bar points, lays them out through a round-layout policy, and draws
 * those not hidden for overlap. Each draw pass first clears the overlap flag of every pie label.
 * When hideOverlap is set, it then marks labels that collide with an earlier kept label, and it
 * renders only the unflagged labels.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Chart
{
public class _RoundLayoutDataLabelForPieContainerView<TOwnerView, TOption, TDefinition> : _BaseDataPointLabelContainerView<TOwnerView, TOption, TDefinition, IDataLabelView> where TOwnerView : class, IBarCartesianPlotView where TOption : class, IRoundLayoutDataLabelForPieOption where TDefinition : class,IDataLabelDefinition, IWithOption<TOption>
{
 public          _RoundLayoutDataLabelForPieContainerView(
     TOwnerView owner,
    TDefinition definition
) : base(owner,definition)
{}


 protected   override IDataLabelView _createDataPointLabelView(
     IPointView point
)
{
 var dataLabel = point._dataLabel();
// Only radial bar points that carry a data label get a view, and every other point returns null.
if((point is IBarRadialCartesianPointView))
{
if(dataLabel != null)
{
 var pointView = (IBarRadialCartesianPointView)(point as IBarRadialCartesianPointView);
 var option = pointView._getTextOption() as IRoundLayoutDataLabelForPieOption;
 return new _RoundLayoutDataLabelForPieView<IBarRadialCartesianPointView, IRoundLayoutDataLabelForPieOption>(pointView, dataLabel, option, this._buildTextStyle(option));
}}
 return null;}

 /// <summary>
 /// A fresh policy is built on each call from the owner plot and the current option.
 /// </summary>
 private IPlotDataLabelViewListLayoutPolicy _layout()
{return new _RoundLayoutDataLabelForPieViewLayout((IBarCartesianPlotView)this._owner, (IRoundLayoutDataLabelForPieOption)this._getOption());
}
 protected   override void _layoutContent(
     IRender render, 
    IRenderContext context
)
{
 var layout = this._layout();
if(layout != null)
{layout._layoutDataLabelViewList(render, this._labelViews, context);
}}

 protected   override void _drawView(
     IRender render, 
    IRenderContext context
)
{
if(context._renderLabel)
{
 var views = new List<IRoundLayoutDataLabelForPieView>();
foreach(var labelView in this._labelViews)
{
if(!(labelView is IRoundLayoutDataLabelForPieView))
{
continue;
}
 var view = labelView as IRoundLayoutDataLabelForPieView;
view._setOverlap(false);
views.push(view);}
if(this._getOption().hideOverlap)
{this.__check(views);
}
 var render1 = this._owner._getDataLabelsRender();
 // Labels whose overlap flag is unset are kept, such as labels of other kinds that the loop above
 // did not reset.
 var views1 = (List<IDataLabelView>)this._labelViews.filter(a=>
{if(a._getOverlap().HasValue)
{return a._getOverlap().Value==false;
}
 return true;
});
this._getOverlapPolicy()._applyOverlap(this);
render1._render(render, views1, context);
}}
 private void __check(
     List<IRoundLayoutDataLabelForPieView> views
)
{
for( var i = 0;i < views.Count;i++) 
{
 var r1 = views.get(i);
// The check is greedy and runs in list order: a kept label hides every later label it intersects,
// and hidden labels hide nothing. If A hits B, B hits C and A is clear of C, then B is hidden and
// C stays.
if(!r1._getOverlap().HasValue || (r1._getOverlap().Value==false))
{
for( var j = i + 1;j < views.Count;j++) 
{
 var r2 = views.get(j);
if(r2._getOverlap().HasValue)
{
if(r2._getOverlap().Value==true)
{
continue;
}}
if(r1._getRectangle().intersectsWith(r2._getRectangle()))
{r2._setOverlap(true);
}}
}}}}}
