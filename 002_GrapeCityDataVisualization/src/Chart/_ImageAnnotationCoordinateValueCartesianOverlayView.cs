/*
 * A concrete generic view that places image annotations on a Cartesian plot at positions given by
 * a coordinate value expression. The shared base handles the overall process, and this class only
 * overrides the factory that builds one image item view per coordinate value. The type constraints
 * require the option to be an image overlay option.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
        
    public class _ImageAnnotationCoordinateValueCartesianOverlayView<
        TOwnerView, 
        TOption, 
        TDefinition> :
        _BaseShapeAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, IImageOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _ImageAnnotationCoordinateValueCartesianOverlayView(TOwnerView ownerView, TDefinition definition, ICoordinateValueExpression coordinateValueExpression) : 
            base(ownerView, definition, coordinateValueExpression) { }

        protected override IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICoordinateValue coordinateValue, ICartesianOverlayGroupView overlayGroupView)
        {
            // The item is owned by this view and placed in the given group view, then bound to its
            // coordinate value before the base uses it.
            var overlayImageItemView = new _ImageAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, _ImageAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);
            overlayImageItemView._bindCoordinateValue(coordinateValue);
            return overlayImageItemView;
        }
    }
}
