/*
 * The text variant of the point annotation view. For each point it creates text items, grouped or
 * plain, and lays them out itself. With a group name in the text group option, a text item already
 * on the point under that name gets wrapped in a grouped item. Otherwise a plain text item
 * carrying the group name, possibly null, is created. Content layout runs every text item's
 * _layout inside one begin/restore transform pair.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart{/// <summary>
///视图类
///<para>Cartesian point text annotation overlay view.</para>
///<para>笛卡尔点文本标记视图</para></summary>
public class _CartesianPointTextAnnotationOverlayView:_CartesianPointAnnotationOverlayView
{public _CartesianPointTextAnnotationOverlayView(ICartesianPlotView ownerView,ITextAnnotationOverlayDefinition definition):base(ownerView,definition){}
/// <summary>
/// SOLDENIX.DataVisualization.Chart._CartesianPointTextAnnotationOverlayView的方法
/// <para>文本标记定义信息</para></summary>
public ITextAnnotationOverlayDefinition _textAnnotationOverlayDefinition() {return this.@_definition as ITextAnnotationOverlayDefinition;}
/// <inheritdoc/>
protected override IXyCoordinateValueCartesianAnnotationOverlayItemView _createOverlayItemView(ICartesianPointView pointView,ICartesianOverlayGroupView overlayGroupView) {var overlayItemView=this.
_newCartesianTextPointAnnotationOverlayItemView(this,overlayGroupView,pointView);if(overlayItemView!=null)overlayItemView.
_bindPointView(pointView);return overlayItemView;}
/// <summary>
/// Scans the point's overlay items in order, skips items of other classes, and returns the first
/// text item whose _groupName equals groupName, or null if none match.
/// </summary>
private ITextXyCoordinateValueCartesianAnnotationOverlayItemView? _getPointOverlayItemView(ICartesianPointView pointView,string groupName) {foreach(var item in pointView._overlayItemViews()){if(!(item is _TextXyCoordinatePointAnnotationOverlayItemView))continue;if((item as _TextXyCoordinatePointAnnotationOverlayItemView)!._groupName()!=groupName){continue;}return item as _TextXyCoordinatePointAnnotationOverlayItemView;}return default;}
/// <summary>
/// A null pointView or view gives null. With groupName null, no lookup happens and a plain text
/// item is created. With groupName "g", a grouped item is made only if a text item on the point
/// already reports "g"; otherwise a plain item tagged "g" is created.
/// </summary>
private IXyCoordinateValueCartesianAnnotationOverlayItemView? _newCartesianTextPointAnnotationOverlayItemView(_CartesianPointTextAnnotationOverlayView? @this,ICartesianOverlayGroupView overlayGroupView,ICartesianPointView? pointView) {if(pointView!=null){if(@this!=null){var groupName=@this.
_textAnnotationOverlayDefinition()._getTextGroupOverlayOption().groupName;if(groupName!=null){var itemView=this.
_getPointOverlayItemView(pointView,groupName);if(itemView!=null)return new _GroupedTextXyPointCartesianAnnotationOverlayItemView(@this,overlayGroupView,pointView,itemView);}return new _TextXyPointAnnotationOverlayItemView(@this,overlayGroupView,pointView,groupName);}}return default;}
/// <inheritdoc/>
protected override void _layoutContent(IRender render,IRenderContext context)
{render.beginTransform();foreach(var overlayItemView in this.
_getAnnotationOverlayItemViews())
{if(!(overlayItemView is _TextXyCoordinatePointAnnotationOverlayItemView))continue;(overlayItemView as _TextXyCoordinatePointAnnotationOverlayItemView)!._layout(render,context);}render.restoreTransform();}}}
