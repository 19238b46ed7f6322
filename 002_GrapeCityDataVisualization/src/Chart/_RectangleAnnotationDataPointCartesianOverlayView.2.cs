/*
 * Rectangle annotation overlay anchored to data points on a Cartesian plot, with options limited
 * to rectangle overlay options. The base overlay class receives the data-point path expressions
 * and asks for item views through _createOverlayItemView. This class overrides that method to
 * build a rectangle item view from this overlay, the group and the point view it is given, then
 * binds that point view.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RectangleAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition> :
        _BaseShapeAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, IRectangleOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _RectangleAnnotationDataPointCartesianOverlayView(TOwnerView ownerView, TDefinition definition, List<IDataPointPointPathExpression> dataPointPointPathExpressions) : base(ownerView, definition, dataPointPointPathExpressions)
        {
        }

        protected override IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICartesianPointView pointView, ICartesianOverlayGroupView overlayGroupView)
        {
            // The item view takes this overlay as its owner, typed with this class's own generic
            // arguments.
            var overlayItem = new _RectangleAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, _RectangleAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, pointView);
            // The point view is passed to the constructor and also bound through _bindPointView,
            // so the item comes back already bound to that point.
            overlayItem._bindPointView(pointView);
            return overlayItem;
        }
    }
}
