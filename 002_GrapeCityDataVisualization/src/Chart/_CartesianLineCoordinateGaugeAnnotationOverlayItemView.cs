/*
 * The gauge variant of the line coordinate item. It builds a _LineGaugeAnnotation and copies width
 * and endOffset from the owner's annotation option, read as a needle option.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart{/// <summary>
///视图类
///<para>Gauge cartesian line coordinate annotation overlay view.</para>
///<para>仪表笛卡尔线型标记视图</para></summary>
public class _CartesianLineCoordinateGaugeAnnotationOverlayItemView:_CartesianLineCoordinateAnnotationOverlayItemView,INeedleOverlayItemModel
{public _CartesianLineCoordinateGaugeAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView,ICartesianOverlayGroupView overlayGroupView):base(overlayView,overlayGroupView){}
/// <inheritdoc/>
protected override IAnnotation _createAnnotation() {var annotation=new _LineGaugeAnnotation(null,null);var option=this.@_owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption()as INeedleOverlayOption;
// Requires the owner's option to implement INeedleOverlayOption; for any other option the `as`
// cast yields null.
annotation.width=option!.
width;
// endOffset is copied unchanged; the gauge annotation decides how it is applied.
annotation.endOffset=option!.
endOffset;return annotation;}}}
