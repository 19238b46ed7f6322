/*
 * Path annotation overlay whose position comes from a coordinate value on a Cartesian plot. The
 * base overlay class holds the coordinate value expression and asks for item views through
 * _createOverlayItemView. This class overrides that method to build a path item view that belongs
 * to this overlay and the given group.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PathAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition> :
        _BaseShapeAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, IPathAnnotationOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _PathAnnotationCoordinateValueCartesianOverlayView(TOwnerView ownerView, TDefinition definition, ICoordinateValueExpression coordinateValueExpression) : base(ownerView, definition, coordinateValueExpression)
        {
        }

        protected override IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICoordinateValue coordinateValue, ICartesianOverlayGroupView overlayGroupView)
        {
            // The item view takes this overlay as its owner, typed with this class's own generic
            // arguments, so the item can reach the overlay's option and definition types directly.
            var overlayItem = new _PathAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, _PathAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);
            // The coordinate value is bound right after construction, so the item comes back
            // already tied to its coordinate.
            overlayItem._bindCoordinateValue(coordinateValue);
            return overlayItem;
        }
    }
}
