using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart{/// <summary>
///视图类
///<para>Line cartesian line coordinate annotation overlay view.</para>
///<para>线条笛卡尔线型标记类</para></summary>
public class _CartesianLineCoordinateLineAnnotationOverlayItemView:_CartesianLineCoordinateAnnotationOverlayItemView
{public _CartesianLineCoordinateLineAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView,ICartesianOverlayGroupView overlayGroupView):base(overlayView,overlayGroupView){}
/// <inheritdoc/>
protected override IAnnotation _createAnnotation() {return new _LineAnnotation();}}}
