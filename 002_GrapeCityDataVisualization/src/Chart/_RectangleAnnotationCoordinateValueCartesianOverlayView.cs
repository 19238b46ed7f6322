/*
 * Overlay view for rectangle annotations positioned by a coordinate value expression. The base
 * view calls the factory method below once for each coordinate value, and each created item is
 * bound to that value so it can report its x and y and decide its own visibility.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RectangleAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseShapeAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, IRectangleOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _RectangleAnnotationCoordinateValueCartesianOverlayView(TOwnerView ownerView, TDefinition definition, ICoordinateValueExpression coordinateValueExpression)
            : base(ownerView, definition, coordinateValueExpression)
        {
        }

        /// <summary>
        /// The item is constructed first and bound afterwards, because _bindCoordinateValue stores
        /// the coordinate that the item's _xs, _ys and _isVisible read. This view is passed as the
        /// owner, matching the item's third type argument.
        /// </summary>
        protected override IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICoordinateValue coordinateValue, ICartesianOverlayGroupView overlayGroupView)
        {
            _RectangleAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, _RectangleAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>> overlayItemView = new _RectangleAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, _RectangleAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);
            overlayItemView._bindCoordinateValue(coordinateValue);
            return overlayItemView;
        }
    }
}
