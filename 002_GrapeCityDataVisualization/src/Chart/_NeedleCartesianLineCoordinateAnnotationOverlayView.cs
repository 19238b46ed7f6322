namespace GrapeCity.DataVisualization.Chart{/// <summary>
///视图类
///<para>Needle cartesian line coordinate annotation overlay view</para>
///<para>针形笛卡尔线型标记(坐标数据)视图</para></summary>
public class _NeedleCartesianLineCoordinateAnnotationOverlayView:_CartesianLineCoordinateAnnotationOverlayView
{public _NeedleCartesianLineCoordinateAnnotationOverlayView(ICartesianPlotView ownerView,_NeedleAnnotationOverlayDefinition definition):base(ownerView,definition){}
/// <summary>
///方法
///<para>获取针形标记定义信息</para></summary>
public _NeedleAnnotationOverlayDefinition _meedleAnnotationOverlayDefinition() {return this.@_definition as _NeedleAnnotationOverlayDefinition;}}}
