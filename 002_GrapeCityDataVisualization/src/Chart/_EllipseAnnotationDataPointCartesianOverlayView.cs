/*
 * A concrete generic view that attaches ellipse shape annotations to data points resolved from
 * point-path expressions on a Cartesian plot. The shared base supplies each resolved point view
 * and the group view it belongs to. This class's factory override then builds one ellipse item
 * view for that point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    public class _EllipseAnnotationDataPointCartesianOverlayView<
        TOwnerView, 
        TOption, 
        TDefinition> :
        _BaseShapeAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, IEllipseOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _EllipseAnnotationDataPointCartesianOverlayView(TOwnerView ownerView, TDefinition definition, List<IDataPointPointPathExpression> dataPointPointPathExpressions) : 
            base(ownerView, definition, dataPointPointPathExpressions) 
        {
        }

        protected override IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICartesianPointView pointView, ICartesianOverlayGroupView overlayGroupView)
        {
            // The point view goes both into the constructor and into the later bind call, so the
            // item is fully bound before the base receives it.
            var overlayEllipseItemView = new _EllipseAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, _EllipseAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, pointView);
            overlayEllipseItemView._bindPointView(pointView);
            return overlayEllipseItemView;
        }
    }
}
