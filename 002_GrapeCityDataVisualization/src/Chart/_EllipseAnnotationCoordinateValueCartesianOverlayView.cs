/*
 * A concrete generic view that places ellipse shape annotations on a Cartesian plot at positions
 * given by a coordinate value expression. The shared base drives the process, and this class only
 * supplies the factory override that builds one ellipse item view per coordinate value. The type
 * constraints require the option to be an ellipse overlay option.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _EllipseAnnotationCoordinateValueCartesianOverlayView<
        TOwnerView, 
        TOption, 
        TDefinition> :
        _BaseShapeAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition> 
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, IEllipseOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _EllipseAnnotationCoordinateValueCartesianOverlayView(TOwnerView ownerView, TDefinition definition, ICoordinateValueExpression coordinateValueExpression) : 
            base(ownerView, definition, coordinateValueExpression) 
        {
        }

        protected override IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICoordinateValue coordinateValue, ICartesianOverlayGroupView overlayGroupView)
        {
            // The new item is owned by this view and attached to the supplied group view, then
            // bound to its coordinate value before the base receives it.
            var overlayEllipseItemView = new _EllipseAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, _EllipseAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);
            overlayEllipseItemView._bindCoordinateValue(coordinateValue);
            return overlayEllipseItemView;
        }
    }
}
