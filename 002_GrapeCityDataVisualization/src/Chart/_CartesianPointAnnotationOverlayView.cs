/*
 * Builds annotation items that attach to individual chart points. The option's pointPath is parsed
 * into point views, and a null parse result becomes an empty list. For each cartesian point view,
 * the overlay group sharing the point's series group is found. An item of the configured shape is
 * then created and bound to that point. Items are not kept in this view:
 * _getAnnotationOverlayItemViews collects them again on every call from each point's overlay
 * items, keeping those owned by this view.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart{/// <summary>
///视图类
///<para>Cartesian point annotation overlay view</para>
///<para>笛卡尔向量标记视图</para></summary>
public class _CartesianPointAnnotationOverlayView:_CartesianAnnotationOverlayView<ICartesianPlotView>
{public _CartesianPointAnnotationOverlayView(ICartesianPlotView ownerView,IAnnotationOverlayDefinition definition):base(ownerView,definition){}
/// <summary>
/// The new item is only bound to the point view, not stored here. That binding is how
/// _getAnnotationOverlayItemViews finds it later. The method is virtual so the text subclass can
/// create text items instead.
/// </summary>
protected virtual IXyCoordinateValueCartesianAnnotationOverlayItemView _createOverlayItemView(ICartesianPointView pointView,ICartesianOverlayGroupView overlayGroupView) {var overlayItemView=this.
_newCartesianPointAnnotationOverlayItemView(this,overlayGroupView,pointView);if(overlayItemView!=null) overlayItemView.
_bindPointView(pointView);return overlayItemView;}
/// <summary>
/// Maps "Rectangle", "Ellipse", "Image" and "Path" to their item classes. Any other type gives
/// null, and the caller then binds nothing.
/// </summary>
private IXyCoordinateValueCartesianAnnotationOverlayItemView _newCartesianPointAnnotationOverlayItemView(IAnnotationCartesianOverlayView @this,ICartesianOverlayGroupView overlayGroupView,ICartesianPointView pointView) {var type= @this.
_type();if(type=="Rectangle")return new _CartesianPointRectangleAnnotationOverlayItemView(@this,overlayGroupView,pointView);if(type=="Ellipse")return new _CartesianPointEllipseAnnotationOverlayItemView(@this,overlayGroupView,pointView);if(type=="Image")return new _CartesianPointImageAnnotationOverlayItemView(@this,overlayGroupView,pointView);if(type=="Path")return new _CartesianPointPathAnnotationOverlayItemView(@this,overlayGroupView,pointView);return default;}
/// <inheritdoc/>
public override void _buildOverlayItemViews() {base._buildOverlayItemViews();foreach(var pointView in this.
_pointViews()){if(!(pointView is ICartesianPointView))continue;var cartesianPointView= pointView as ICartesianPointView;
// The group lookup may return null when no group view matches; the result is passed on as it is.
var overlayGroupView=this.
_findGroupViewForPointView(cartesianPointView);this.
_createOverlayItemView(cartesianPointView!,overlayGroupView!);}}
/// <summary>
/// Compares cartesian group views by reference and returns the first overlay group whose group view
/// is the point series' group view, or null.
/// </summary>
private ICartesianOverlayGroupView? _findGroupViewForPointView(ICartesianPointView pointView) {ICartesianOverlayGroupView? ret=null;foreach(var groupView in this.
_getGroupViews()){if(groupView._getCartesianGroupView()==pointView._getCartesianSeriesView()._getCartesianGroupView()){ret= groupView;break;}}return ret ;}
/// <summary>
/// Keeps only items whose overlay view is this instance. The cast to the concrete xy-coordinate
/// class yields null for other item classes, and the caller drops those.
/// </summary>
protected IXyCoordinateValueCartesianAnnotationOverlayItemView? _isChild(IOverlayItemView overlayItemView) {if(overlayItemView._getOverlayView()==this)return overlayItemView as _XyCoordinateValueCartesianAnnotationOverlayItemView;return default;}
/// <inheritdoc/>
public override List<IAnnotationOverlayItemView> _getAnnotationOverlayItemViews() {var overlayItemViews=new List<IAnnotationOverlayItemView>();foreach(var pointView in this.
_pointViews()){if(!(pointView is ICartesianPointView))continue;var overlayItems=(pointView as ICartesianPointView)!._overlayItemViews();foreach(var overlayItemView in overlayItems){var itemView=this.
_isChild(overlayItemView);if(itemView!=null) overlayItemViews.push(itemView);}}return overlayItemViews;}
/// <summary>
///解析点路径
///<para>Parse the point path of the option into point views.</para>
///<para>解析配置的点路径并返回点视图集合</para></summary>
protected List<IPointView> _pointViews() {var pointViews=AnnotationLib.@_parsePointPath(this.@_owner,this.@_definition._getAnnotationOverlayOption().pointPath);if(pointViews==null)pointViews= new List<IPointView>();return pointViews;}}}
